using UnityEngine;
using UnityEngine.UI;
using TMPro;

public delegate void InteractionEventHandler(string selectedObject);

/// <summary>
/// Controla a parte gráfica da aplicação relacionada ao HUD (Interacción entre interfaz gráfica y flujo de la aplicación)
/// </summary>
public class GameScreen : MonoBehaviour
{
    #region Variables not visible in inspector
    /// <summary>
    /// Set in OnEnable, so it points to the most recently enabled HUD; the other windows reach the
    /// HUD through it.
    /// </summary>
    public static GameScreen Instance;
    #endregion

    #region Public variables

    [Header("General")]
    public GameObject UI;

    [Header("Buttons")]
    public Button ButtonClues;
    public Button ButtonPause;
    public GameObject Inventory;
    public GameObject ButtonAction;
    public Sprite[] ButtonSprites;

    [Header("Windows")]
    public GameObject WindowClues;
    public GameObject WindowPause;
    public GameObject WindowExit;
    public GameObject WindowSecret;
    #endregion

    #region Private variables
    #endregion

    #region Events
    public static event InteractionEventHandler OnInteraction;
    #endregion

    /// <summary>
    /// Registro de eventos
    /// </summary>
    private void Awake()
    {
        // Subscribed in Awake and removed in OnDestroy, so the handlers stay attached while the
        // HUD is disabled.
        GameManager.OnSelectedObject += GameManager_OnSelectedObject;
        OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
    }

    /// <summary>
    /// Instancia del script
    /// </summary>
    private void OnEnable()
    {
        Instance = this;
        ButtonAction.SetActive(false);
    }

    /// <summary>
    /// Ajusta el botón de interacción cuando se selecciona un elemento activo
    /// </summary>
    private void GameManager_OnSelectedObject()
    {
        // The action button is shown for every selected object except those listed below, and
        // hidden when nothing is selected.
        if (!string.IsNullOrEmpty(GameManager.SelectedObject))
        {
            switch (GameManager.SelectedObject)
            {
                case "NICO_Stairs":
                case "NICO_Gardener":
                case "NICO_PhoneBooth":
                case "NICO_Mechanic":
                case "NICO_Ribbon":
                case "NICO_JuanCar": 
                case "NICO_NicoCar":
                case "NICO_DogDish":
                case "NICO_Old_Elevator":
                case "NICO_Guard":
                case "NICO_CashMachine":
                
                case "SOFIA_Door_Yellow":
                case "SOFIA_Door_Green":
                case "SOFIA_VetDoor":
                case "SOFIA_CashRegister":
                case "SOFIA_Basket":
                case "SOFIA_Food":

                case "EDU_Secretary":
                case "EDU_Homeless":
                case "EDU_FatBoy":
                case "EDU_OldLady":
                case "EDU_MuscleMan":
                case "EDU_Driver":
                case "EDU_Choffer":
                case "EDU_Retro_Energy":
                case "EDU_RetroCar_ClaraON":
                case "EDU_Change_Machine":
                case "----":
                    ButtonAction.SetActive(false);
                    break;
                default:                    
                    ButtonAction.SetActive(true);
                    break;
            }
        }
        else 
        {
            ButtonAction.SetActive(false);
        }
    }

    # region Events

    /// <summary>
    /// Evento de interacción por objetos activos
    /// </summary>
    /// <param name="selectedObject">Identificador del objeto seleccionado</param>
    private void GameScreen_OnInteraction(string selectedObject)
    {
        // Hides the button after each interaction so the same object is not triggered twice.
        ButtonAction.SetActive(false);
    }

    /// <summary>
    /// Se libera el botón de interacción al utilizar un objeto
    /// </summary>
    /// <param name="itemName">Nombre del ítem</param>
    private void InventoryItem_OnUsed(string itemName)
    {
        ButtonAction.SetActive(false);
    }

    # endregion

    void Update()
    {
        // A touched object of the "Interaction" layer is a secret item: it is hidden and the
        // secret window shows that scene's secret.
        if (InputManager.GetBeginTouched() && InputManager.ItemSelected != null)
        {
            InputManager.ItemSelected.SetActive(false);
            InputManager.ItemSelected = null;
            WindowSecret.SetActive(true);
        }
    }

    /// <summary>
    /// Lanza el evento de interacción con el objeto seleccionado
    /// </summary>
    public void OnButtonAction()
    {
        // Does nothing when no object is selected or when no handler is subscribed.
        if (!string.IsNullOrEmpty(GameManager.SelectedObject) && OnInteraction != null)
        {
            OnInteraction.Invoke(GameManager.SelectedObject);
        }
    }

    #region Move player
    /// <summary>
    /// Evento de control de pulsación en botón izquierdo
    /// </summary>
    public void OnButtonLeft_Down()
    {
        // Movement input is ignored while the C22_WindowGame game is running, but releasing a
        // button always stops the player.
        if (C22_WindowGame.IsGameON) { return; }
        MovePlayer.Left = true;
        MovePlayer.Right = false;
        MovePlayer.IsMoving = true;
    }

    /// <summary>
    /// Evento de control de pulsación en botón derecho
    /// </summary>
    public void OnButtonRight_Down()
    {
        if (C22_WindowGame.IsGameON) { return; }
        MovePlayer.Left = false;
        MovePlayer.Right = true;
        MovePlayer.IsMoving = true;
    }

    /// <summary>
    /// Evento de control de soltar el botón y dejar de moverse
    /// </summary>
    public void OnButtonUp()
    {
        MovePlayer.Left = false;
        MovePlayer.Right = false;
        MovePlayer.IsMoving = false;
    }
    #endregion

    #region Windows
    public void OnButtonClues_Blue()
    {
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

        // The HUD buttons and inventory stay hidden until WindowClues.OnButtonContinue shows them
        // again.
        ButtonPause.gameObject.SetActive(false);
        ButtonClues.gameObject.SetActive(false);
        Inventory.SetActive(false);
        // Swaps the clue button back to sprite 0; OnButtonClues_Green switches it to sprite 1.
        ButtonClues.GetComponent<Image>().sprite = ButtonSprites[0];
        WindowClues.SetActive(true);
    }

    public void OnButtonClues_Green()
    {
        ButtonClues.GetComponent<Image>().sprite = ButtonSprites[1];
    }

    public void OnButtonPause()
    {
        Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);

        // Paused before the window opens; WindowOptions.OnButtonContinue or
        // WindowPause.OnButtonBack resumes it.
        GameManager.Pause();
        ButtonPause.gameObject.SetActive(false);
        ButtonClues.gameObject.SetActive(false);
        Inventory.SetActive(false);
        WindowPause.SetActive(true);
    }
    # endregion

    private void OnDestroy()
    {
        GameManager.OnSelectedObject -= GameManager_OnSelectedObject;
        OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}

/*
 * Final guard interaction. Entering selects "White02", and a screen interaction with that
 * selection runs EndGame, while using any inventory item on it only shows the points icon. EndGame
 * sets the guard's thanks state, saves chapter 4 as current, freezes the player and hides the game
 * UI, then after one second fades to the chapter-end scene.
 */
using System.Collections;
using UnityEngine;

public class C43_White02 : MonoBehaviour
{
    public GameObject IconON;

    public Animator GuardAnimator;

    Animator animator;

    void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
        InventoryItem.OnUsed += InventoryItem_OnUsed;
        // Child index 1, unlike the characters that read child 0, so the Animator must sit on the
        // second child.
        animator = transform.GetChild(1).GetComponent<Animator>();
    }

    /// <summary>
    /// This runs in OnEnable rather than Start because C43_White enables this object only after
    /// both minigames finish, and the guard state is set again at that moment.
    /// </summary>
    void OnEnable()
    {
        IconON.SetActive(false);
        animator.SetBool("isWhite", false);
        GuardAnimator.SetBool("isThanks", false);
        GuardAnimator.SetBool("isNop", true);
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        if (selectedObject == "White02")
        {
            animator.SetBool("isWhite", false);
            IconON.SetActive(false);
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_Interaction);
            GameManager.SelectedObject = string.Empty;
            // The selection is cleared before EndGame starts, so the shared selection no longer
            // names this guard during the ending.
            StartCoroutine(EndGame());
        }
    }

    private void InventoryItem_OnUsed(string itemName)
    {
        if (GameManager.SelectedObject == "White02")
        {
            animator.SetBool("isWhite", false);
            IconON.SetActive(false);
            C43_Icons.Show(C43_IconType.Points);
            GameManager.SelectedObject = string.Empty;
        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name.StartsWith("QUANERIO"))
        {
            Global.Audio.PlayOneShot(AudioManager.Sounds.FX_GUI_ON);
            animator.SetBool("isWhite", true);
            IconON.SetActive(true);
            GameManager.SelectedObject = "White02";
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            animator.SetBool("isWhite", false);
            IconON.SetActive(false);
            GameManager.SelectedObject = string.Empty;
        }
    }

    IEnumerator EndGame()
    {

        GuardAnimator.SetBool("isNop", false);
        GuardAnimator.SetBool("isThanks", true);

        // Progress is saved before the one-second wait, not after the fade.
        Global.Configuration.CurrentChapter = 4;
        Global.Configuration.Save();

        MovePlayer.IsStop = true;

        GameScreen.Instance.UI.SetActive(false);

        yield return new WaitForSeconds(1);

        // Movement is released right after the one-second pause, just before fading out.
        MovePlayer.IsStop = false;

        WindowTips.Chapter = 4;
        Fader.Out(SceneType.Chapter_End);
    }

    void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
        InventoryItem.OnUsed -= InventoryItem_OnUsed;
    }
}

/*
 * Drives a character's Animator and toggles four tank objects to match player movement and one
 * interaction. Awake subscribes to the static GameScreen.OnInteraction event and OnDestroy
 * unsubscribes. Update copies MovePlayer flags into the walking parameter every frame.
 * OnUpAnimation_Start pauses movement and hides the UI, and OnUpAnimation_End restores both.
 */
using UnityEngine;

public class C13_NicoAnimations02 : MonoBehaviour
{
    public GameObject Tank_Left;
    public GameObject Tank_Mid;
    public GameObject Tank_Right;
    public GameObject Tank_Up;

    Animator animator;

    void Awake()
    {
        GameScreen.OnInteraction += GameScreen_OnInteraction;
    }

    void OnEnable()
    {
        // Fetched here because OnEnable runs before Start, so Start and Update can use animator.
        animator = GetComponent<Animator>();
    }

    void Start()
    {
        animator.SetBool("isUsing", false);
        animator.SetBool("isUp", false);
        animator.SetBool("isWalking", false);

        MovePlayer.IsStop = false;

        Tank_Left.SetActive(true);
        Tank_Mid.SetActive(false);
        Tank_Right.SetActive(false);
        Tank_Up.SetActive(false);
    }

    private void GameScreen_OnInteraction(string selectedObject)
    {
        // Starts the up animation only for the toolbox selection, and only once
        // C13_Nico.HasCoolChair is true.
        if (GameManager.SelectedObject == "NICO_Toolbox" && C13_Nico.HasCoolChair)
            OnUpAnimation_Start();
    }

    void Update()
    {
        // While IsStop is set, walking stays false even if Left or Right is held.
        if(MovePlayer.IsStop == false)
            animator.SetBool("isWalking", (MovePlayer.Left || MovePlayer.Right));
        else
            animator.SetBool("isWalking", false);

        // Without the chair, the tanks keep the state Start gave them. With it, moving shows Left
        // and Mid, and standing still shows Right only.
        if (C13_Nico.HasCoolChair)
        {
            if (MovePlayer.IsMoving)
            {
                Tank_Left.SetActive(true);
                Tank_Right.SetActive(false);
            }
            else
            {
                Tank_Left.SetActive(false);
                Tank_Right.SetActive(true);
            }
            Tank_Mid.SetActive(MovePlayer.IsMoving);
        }

    }

    public void OnUsedAnimation_End()
    {
        MovePlayer.IsStop = false;
        animator.SetBool("isUsing", false);
    }

    public void OnUpAnimation_Start()
    {
        GameScreen.Instance.UI.SetActive(false);
        // Update keeps isWalking false until OnUpAnimation_End clears IsStop.
        MovePlayer.IsStop = true; 
        animator.SetBool("isUp", true);
        Tank_Up.SetActive(true);
    }

    public void OnUpAnimation_End()
    {
        GameScreen.Instance.UI.SetActive(true);
        animator.SetBool("isUp", false);
        MovePlayer.IsStop = false;
        Tank_Up.SetActive(false);
    }

    private void OnDestroy()
    {
        GameScreen.OnInteraction -= GameScreen_OnInteraction;
    }
}

/*
 * Drives a screen fade through one Animator's FaderIn and FaderOut bools, held statically so Out
 * can be called without a reference. On_Start, On_BlackScreen and On_End raise the static events.
 * At full black the fader either loads the scene passed to Out, or fades back in and raises
 * OnBlackScreen.
 */
using UnityEngine;

public class Fader : MonoBehaviour
{
    #region Events

    public static event GameEventHandler OnStart;
    public static event GameEventHandler OnBlackScreen;
    public static event GameEventHandler OnEnd;

    #endregion

    /// <summary>
    /// Set by the most recent Fader to Awake, and Out needs one to have run.
    /// </summary>
    private static Animator animator;
    private static SceneType nextScene;

    #region MonoBehaviour

    void Awake()
    {
        animator = GetComponent<Animator>();
        animator.SetBool("FaderIn", true);
        animator.SetBool("FaderOut", false);
    }

    #endregion

    public static void Out()
    {
        Out(SceneType.None);
    }

    public static void Out(SceneType scene)
    {
        nextScene = scene;
        animator.SetBool("FaderIn", false);
        animator.SetBool("FaderOut", true);
    }

    public void On_Start()
    {
        if (OnStart != null) OnStart();
    }

    public void On_BlackScreen()
    {
        // SceneType.None means a fade without a scene change, so the animator is switched back to
        // fading in.
        if (nextScene == SceneType.None)
        {
            animator.SetBool("FaderIn", true);
            animator.SetBool("FaderOut", false);

            if (OnBlackScreen != null) OnBlackScreen();
        }
        else
        {
            Global.LoadScene(nextScene);
        }
    }

    public void On_End()
    {
        if (OnEnd != null) OnEnd();
    }

}

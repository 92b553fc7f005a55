/*
 * Ends the level when the player enters with the right bag. The UI is hidden, the player is
 * stopped and turned by flipping her x scale every second, and the White icon is shown for 4 s.
 * After 6 s in all, the saved chapter is raised and the chapter end scene fades in.
 */
using System.Collections;
using UnityEngine;

public class C23_EndLevel : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA" && C23_Sofia.BagIsCorrect)
        {
            StartCoroutine(EndLevelAnimation());
        }
    }

    IEnumerator EndLevelAnimation()
    {
        GameScreen.Instance.UI.SetActive(false);
        Transform sofia = GameObject.Find("SOFIA").transform;
        MovePlayer.IsStop = true;

        yield return new WaitForSeconds(1);
        sofia.localScale = new Vector3(0.6f, 0.6f, 1);
        yield return new WaitForSeconds(1);
        sofia.localScale = new Vector3(-0.6f, 0.6f, 1);

        C23_Icons.Show(C23_IconType.White, 4);

        yield return new WaitForSeconds(1);
        sofia.localScale = new Vector3(0.6f, 0.6f, 1);
        yield return new WaitForSeconds(1);
        sofia.localScale = new Vector3(-0.6f, 0.6f, 1);
        yield return new WaitForSeconds(2);
        EndLevel();
    }

    public void EndLevel()
    {
        // Progress only moves forward: a saved chapter of 3 or more is left as it is.
        if (Global.Configuration.CurrentChapter < 3)
        {
            Global.Configuration.CurrentChapter = 3;
            Global.Configuration.Save();
        }

        WindowTips.Chapter = 2;
        Fader.Out(SceneType.Chapter_End);
    }
}

/*
 * Fades out to Chapter02_02 when SOFIA enters this trigger.
 */
using UnityEngine;

public class C21_Exit : MonoBehaviour 
{
    #region UNITY ACTIONS

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "SOFIA")
            Fader.Out(SceneType.Chapter02_02);
    }

    #endregion
}

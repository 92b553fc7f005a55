/*
 * Buttons open an external page or a prefilled mail draft with a URL-escaped subject. Continue
 * goes to the credits after chapter 4, or back to the chapters list otherwise.
 */
using UnityEngine;

public class WindowTellUs : MonoBehaviour
{


	public void OnButtonFacebook()
	{
		Application.OpenURL("https://www.facebook.com/our.association");
	}

	public void OnButtonEmail()
	{
		string email = "info@ourassociation.example";
		string body = "Juego -> Mi Historia:";
		Application.OpenURL("mailto:" + email + "?subject=" + System.Uri.EscapeDataString(body));
	}

	// =========================================================================

	public void OnButtonContinue()
	{
		if (WindowTips.Chapter == 4)
		{
			Fader.Out (SceneType.Credits);
		}
		else
		{
			Fader.Out(SceneType.Chapters);
		}
	}
}

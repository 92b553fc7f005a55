/*
 * Pages through twelve secret items, wrapping in both directions. If an item's found flag is 1,
 * its page shows the translated text, image and logo; otherwise it shows a blacked-out image with
 * a not-found text. Back fades to the chapters scene.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WindowSecretItems : MonoBehaviour
{
	public GameObject ButtonPrevious;
	public GameObject ButtonNext;

	public TextMeshProUGUI TextItemHeader;
	public TextMeshProUGUI TextMessage;
	public TextMeshProUGUI TextCounter;

	public Sprite[] Sprites;
	public Image CurrentImage;

	public Sprite[] Logos;
	public Image CurrentLogo;

	// =========================================================================

	private int currentIndex = 0;

	private void Start()
	{
		// Starting at -1 lets the OnButtonNext call below land on index 0.
		currentIndex = -1;

		// Primera vez el logo debe ser vacio = Logos[0]
		CurrentLogo.sprite = Logos[0];
		CurrentLogo.color = new Color(1f, 1f, 1f, 0f);

		OnButtonNext();
	}

	private void ShowUnlockedItem(int index)
	{
		string translation = string.Empty;
		int logo = 0;

		// Maps the index to a translation key prefix and a logo, where logo 0 means no logo. For
		// example, index 8 gives SecretItems.03-03 with Logos[3], and index 0 gives no logo.
		switch (index)
		{
			case 0: translation = "SecretItems.01-01"; logo = 0; break;
			case 1: translation = "SecretItems.01-02"; logo = 0; break;
			case 2: translation = "SecretItems.01-03"; logo = 2; break;

			case 3: translation = "SecretItems.02-01"; logo = 0; break;
			case 4: translation = "SecretItems.02-02"; logo = 0; break;
			case 5: translation = "SecretItems.02-03"; logo = 1; break;

			case 6: translation = "SecretItems.03-01"; logo = 0; break;
			case 7: translation = "SecretItems.03-02"; logo = 0; break;
			case 8: translation = "SecretItems.03-03"; logo = 3; break;

			case 9: translation = "SecretItems.04-01"; logo = 0; break;
			case 10: translation = "SecretItems.04-02"; logo = 4; break;
			case 11: translation = "SecretItems.04-03"; logo = 5; break;
		}

		// Titulo
		TextItemHeader.text = TranslationManager.Get(translation + ".Header");

		// Descripcion
		TextMessage.text = TranslationManager.Get(translation + ".Description");
		// Converts literal backslash-n sequences from the translation into real line breaks.
		TextMessage.text = TextMessage.text.Replace("\\n", "\r\n");

		// Contador
		TextCounter.text = (index + 1) + "/12";

		// Imagen
		CurrentImage.sprite = Sprites[index];
		CurrentImage.color = Color.white;

		// Logo
		CurrentLogo.sprite = (logo > 0) ? Logos[logo] : null;
		CurrentLogo.color = (logo > 0) ? Color.white : new Color(1f, 1f, 1f, 0f);
	}

	private void ShowLockedItem(int index)
	{
		// Titulo
		TextItemHeader.text = "?????";

		// Descripcion
		TextMessage.text = TranslationManager.Get("SecretItems.NotFound");

		// Contador
		TextCounter.text = (index + 1) + "/12";

		// Imagen
		CurrentImage.sprite = Sprites[index];
		// The black tint draws the still-locked item as a silhouette of its own sprite.
		CurrentImage.color = Color.black;

		// Logo
		CurrentLogo.sprite = Logos[0];
		CurrentLogo.color = new Color(1f, 1f, 1f, 0f);
	}

	public void OnButtonPrevious()
	{
		currentIndex--;

		if (currentIndex < 0)
		{
			currentIndex = 11;
		}

		// currentIndex stays within 0 to 11, so SecretItemsFound and Sprites need at least twelve
		// entries.
		if (Global.Configuration.SecretItemsFound[currentIndex] == 1)
		{
			ShowUnlockedItem(currentIndex);
		}
		else
		{
			ShowLockedItem(currentIndex);
		}
	}

	public void OnButtonNext()
	{
		currentIndex++;

		// Wraps past the last item, so 11 becomes 0, just as OnButtonPrevious turns -1 into 11.
		if (currentIndex > 11)
		{
			currentIndex = 0;
		}

		if (Global.Configuration.SecretItemsFound[currentIndex] == 1)
		{
			ShowUnlockedItem(currentIndex);
		}
		else
		{
			ShowLockedItem(currentIndex);
		}
	}

	// =========================================================================
 
	public void OnButtonBack()
	{
		Fader.Out(SceneType.Chapters);
	}
}

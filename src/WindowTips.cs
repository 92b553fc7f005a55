/*
 * Shows the tip pages for the chapter in the static Chapter, cycling through that chapter's
 * sprites with Back and Next. Each page pairs its sprite with a translated text and a one-based
 * counter. Continue fades to the Tell Us scene, which reads Chapter again.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;

public class WindowTips : MonoBehaviour
{
	public static int Chapter = 0;

	public Image Image;
	public TextMeshProUGUI TextTip;
	public TextMeshProUGUI TextCurrentTip;

	public Sprite[] Chapter01_Sprites;
	public Sprite[] Chapter02_Sprites;
	public Sprite[] Chapter03_Sprites;
	public Sprite[] Chapter04_Sprites;

	private Sprite[] sprites;
	private int spriteIndex = 0;

	private void Start()
	{
		switch (Chapter)
		{
			case 1: sprites = Chapter01_Sprites; break;
			case 2: sprites = Chapter02_Sprites; break;
			case 3: sprites = Chapter03_Sprites; break;
			case 4: sprites = Chapter04_Sprites; break;
			// Any Chapter outside 1 to 4 falls back to chapter 1 and is rewritten, so later
			// screens see 1 too.
			default: Chapter = 1; sprites = Chapter01_Sprites; break;
		}

		ShowTip(Chapter, spriteIndex);
	}

	public void OnButtonBack()
	{
		spriteIndex--;

		if (spriteIndex < 0)
		{
			spriteIndex = sprites.Length - 1;
		}

		ShowTip(Chapter, spriteIndex);
	}

	public void OnButtonNext()
	{
		spriteIndex++;

		if (spriteIndex > sprites.Length - 1)
		{
			spriteIndex = 0;
		}

		ShowTip(Chapter, spriteIndex);
	}

	/// <summary>
	/// Builds the key from the chapter and the one-based index; for example, chapter 2 with index 0
	/// gives Tips.Chapter02.Tip01.
	/// </summary>
	private void ShowTip(int chapter, int index)
	{
		// Imagen
		Image.sprite = sprites[index];

		// Descripcion
		TextTip.text = TranslationManager.Get("Tips.Chapter0" + chapter + ".Tip0" + (index + 1));

		// Contador
		TextCurrentTip.text = (index + 1).ToString() + "/" + sprites.Length.ToString();
	}
	// =========================================================================

	public void OnButtonContinue()
	{
		Fader.Out (SceneType.Tell_Us);
	}
}

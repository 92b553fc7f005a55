/*
 * Gives each traffic car a random sprite and an engine pitch between 0.75 and 1.35 every time it
 * is enabled.
 */
using UnityEngine;

public class C11_TrafficCar : MonoBehaviour {

	public AudioSource CarSound;
	public SpriteRenderer Renderer;
	public Sprite[] Sprites;

	void OnEnable()
	{
		Renderer.sprite = Sprites[Random.Range(0, Sprites.Length)];
		CarSound.pitch = Random.Range(0.75f, 1.35f);
	}

	void ChangeSprite()
	{
		Renderer.sprite = Sprites[Random.Range(0, Sprites.Length)];
	}

}

/*
 * Cycles the Icon's SpriteRenderer through Sprites every Time seconds while enabled, starting the
 * loop in OnEnable and stopping it in OnDisable; the index carries over when the component is
 * re-enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AutoIcons : MonoBehaviour
{
    public Sprite[] Sprites;
    public GameObject Icon;
    public float Time;

    private int index;
    private Coroutine changeIcon;

    private void Awake()
    {
        index = 0;
    }

    private void OnEnable()
    {
        changeIcon = StartCoroutine(ChangeIconCoroutine());
    }

    public IEnumerator ChangeIconCoroutine()
    {
        while (enabled)
        {
            yield return new WaitForSeconds(Time);

            // Wraps to 0 after the last sprite, so with three sprites the shown index goes 1, 2,
            // 0, 1.
            index = index + 1 >= Sprites.Length ? 0 : index + 1;

            Icon.GetComponent<SpriteRenderer>().sprite = Sprites[index];
        }
    }

    private void OnDisable()
    {
        if (changeIcon != null) StopCoroutine(changeIcon);
    }
}

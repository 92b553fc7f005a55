/*
 * Shows each tutorial hint only while the player's x lies inside that hint's window, and hides all
 * hints whenever time is paused.
 */
using UnityEngine;

public class C11_Tutorial : MonoBehaviour {

	public Transform CurrentPlayer;
	public GameObject[] Steps;

	void Start()
	{
		for (int i = 0; i < Steps.Length; i++)
		{
			Steps[i].SetActive(false);
		}
	}

    void Update()
    {
        if (Time.timeScale > 0)
        {
            float posX = CurrentPlayer.transform.position.x;
            // Windows are open intervals, so at x = -31 the first hint is hidden; Steps must hold
            // at least six entries.
            Steps[0].SetActive(posX > -38 && posX < -31);
            Steps[1].SetActive(posX > -26.2f && posX < -24);
            Steps[2].SetActive(posX > -5 && posX < -2);
            Steps[3].SetActive(posX > 7.2f && posX < 8);
            Steps[4].SetActive(posX > 17 && posX < 20);
            Steps[5].SetActive(posX > 46 && posX < 54);
        }
        else
        {
            for (int i = 0; i < Steps.Length; i++)
            {
                Steps[i].SetActive(false);
            }
        }
    }

	
}

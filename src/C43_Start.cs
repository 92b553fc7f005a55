/*
 * Start-area trigger that shows progress hints. When the player enters, it shows the salad and
 * lover icons for unfinished minigames and the truck icon only when both are done. It hides all
 * three on exit.
 */
using UnityEngine;

public class C43_Start : MonoBehaviour
{
    public GameObject IconSalad;
    public GameObject IconLover;
    public GameObject IconTruck;

    void Awake()
    {
        IconSalad.SetActive(true);
        IconLover.SetActive(true);
        // Before any entry, both minigame icons show and the truck stays hidden, matching both
        // flags false.
        IconTruck.SetActive(false);
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            IconSalad.SetActive(!C43_Quanerio.HasPassedWordOrder);
            IconLover.SetActive(!C43_Quanerio.HasPassedWordSoup);
            IconTruck.SetActive(C43_Quanerio.HasPassedWordOrder && C43_Quanerio.HasPassedWordSoup);
        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.transform.name == "QUANERIO")
        {
            IconSalad.SetActive(false);
            IconLover.SetActive(false);
            IconTruck.SetActive(false);
        }
    }
}

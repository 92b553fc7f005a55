/*
 * Spawns walking people while C22_WindowGame.IsGameON and IsGenerating are both true, at most once
 * every RangeTime seconds. IsGenerating and RangeTime are static switches that other scripts
 * change, for example through ChangeRange or the auto walk.
 */
using UnityEngine;

/// <summary>
/// C22_ people generator.
/// </summary>
public class C22_PeopleGenerator : MonoBehaviour
{
    public static bool IsGenerating = false;
    public int Index = 0;
    public static float RangeTime;

    private float startTime;

    private void Awake()
    {
        startTime = 0.0f;
        IsGenerating = false;
    }

    private void Update()
    {
        if (C22_WindowGame.IsGameON)
        {
            // The timer restarts even while IsGenerating is false, so after generation is turned
            // on the first person can take up to RangeTime to appear.
            if (Time.time - startTime > RangeTime)
            {
                startTime = Time.time;
                if (IsGenerating)
                {
                    GeneratePerson();
                }
            }
        }
    }

    public static void ChangeRange(float range)
    {
        RangeTime = range;
    }

    private void GeneratePerson()
    {
        // The integer form of Random.Range excludes its upper bound, so this picks 1 to 4 and
        // formats it as 01 to 04 to build the prefab path.
        string prefabNumber = Random.Range(1, 5).ToString("D2");
        GameObject person = Instantiate(Resources.Load("Prefabs/BadPeople" + prefabNumber)) as GameObject;
        person.transform.localScale = new Vector3(-0.5f, 0.5f, 1.0f);
        // Each person is placed 5.6 units right of the generator at a fixed height and given a
        // negative x scale, then IsFixed is cleared so it walks left.
        person.transform.localPosition = new Vector3(
            transform.position.x + 5.6f,
            -2.3f,
            -10.0f);
        person.GetComponent<C22_People>().IsFixed = false;

        // Order Layer
        person.GetComponent<MeshRenderer>().sortingOrder = Random.Range(10, 100);
    }
}

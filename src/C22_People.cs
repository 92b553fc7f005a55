/*
 * Moves a person left at 3 units per second while IsFixed is false, and keeps the isWaiting and
 * isWalking animator flags opposite to each other. The object is destroyed once x drops below -15
 * or y drops below -10.
 */
using UnityEngine;

/// <summary>
/// C22_ people.
/// </summary>
public class C22_People : MonoBehaviour
{
    public bool IsFixed { get; set; }

    private Animator animator;

    private void Awake()
    {
        animator = GetComponent<Animator>();
        // New people stand still until a spawner clears IsFixed.
        IsFixed = true;
    }

    // Update is called once per frame
    void Update()
    {
        if (!IsFixed)
        {
            transform.Translate(new Vector2(-3.0f * Time.deltaTime, 0.0f));
        }

        animator.SetBool("isWaiting", IsFixed);
        animator.SetBool("isWalking", !IsFixed);

        if (transform.position.x < -15.0f)
        {
            Destroy(gameObject);
        }

        if (transform.position.y < -10.0f)
        {
            Destroy(gameObject);
        }
    }
}

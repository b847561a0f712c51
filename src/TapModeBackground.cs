/*
 * Chains background tiles upward in tap mode: once the player reaches this tile's height it spawns
 * one tile above, and it destroys itself when its top falls below the bottom of the object named
 * Limit.
 */
using UnityEngine;

public class TapModeBackground : MonoBehaviour
{
    private GameObject player;

    [SerializeField] private GameObject background;

    private bool isCreated;

    private float createPos;

    void Start()
    {
        isCreated = false;

        // Top edge plus half the collider's height; with center 0 and top 5 this gives 10, the
        // center of an equal-sized tile directly above.
        createPos = GetComponent<BoxCollider2D>().bounds.max.y + (GetComponent<BoxCollider2D>().bounds.max.y - GetComponent<BoxCollider2D>().bounds.center.y);
    }

    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        if (player != null)
        {
            if (player.transform.position.y >= transform.position.y && !isCreated)
            {
                Instantiate(background, new Vector3(0.00f, createPos), Quaternion.identity);

                isCreated = true;
            }
        }

        if (GetComponent<BoxCollider2D>().bounds.max.y < GameObject.Find("Limit").GetComponent<BoxCollider2D>().bounds.min.y)
        {
            Destroy(gameObject);
        }
    }
}

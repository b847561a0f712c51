/*
 * Draws a line from this holder toward the object tagged "Player", hiding the line for its first
 * 0.1 seconds. Each frame the line's far end is pulled back by the collider radius so it stops
 * near the edge. The holder destroys itself once no object tagged "Player" exists.
 */
using System.Collections;
using UnityEngine;

public class HolderController : MonoBehaviour
{
    [SerializeField] private LineRenderer renderer;
    private GameObject player;
    private Ray rayToPlayer;
    private float circleRadius;

    private void Awake()
    {
        renderer.enabled = false;
        GetComponent<SpriteRenderer>().enabled = false;
        // Keeps the line hidden until the coroutine enables it 0.1 seconds later.
        StartCoroutine("EnableRenderer");
    }

    IEnumerator EnableRenderer()
    {
        yield return new WaitForSeconds(0.1f);
        renderer.enabled = true;
    }

    private void Start()
    {
        circleRadius = GetComponent<CircleCollider2D>().radius;
        rayToPlayer = new Ray(renderer.transform.position, Vector3.zero);
    }

    private void Update()
    {
        renderer.material.color = Color.red;

        player = GameObject.FindGameObjectWithTag("Player");
        if (player != null)
        {
            Vector2 direction = player.transform.position - renderer.transform.position;
            rayToPlayer.direction = direction;
            // Ray normalises its direction, so the end point sits at distance minus radius plus
            // 0.2: a player 3 units away with radius 0.5 gives a point 2.7 units along.
            Vector3 newPos = rayToPlayer.GetPoint(direction.magnitude - circleRadius + 0.2f);

            renderer.SetPosition(0, transform.position);
            renderer.SetPosition(1, newPos);
        }

        if (GameObject.FindGameObjectWithTag("Player") == null)
        {
            // The holder is removed once the player is gone.
            Destroy(gameObject);
        }
    }

}

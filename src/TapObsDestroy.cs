using UnityEngine;

public class TapObsDestroy : MonoBehaviour
{
    bool canCreate;

    // Start is called before the first frame update
    void Start()
    {
        canCreate = true;
    }

    // Update is called once per frame
    void Update()
    {
        // Removed once below the bottom of the "Limit" box collider.
        if(transform.position.y < GameObject.Find("Limit").GetComponent<BoxCollider2D>().bounds.min.y)
        {
            Destroy(gameObject);
        }

        if (GameObject.FindGameObjectWithTag("Player") != null)
        {
            // Once the player climbs to within 3 units below, the level is told once to spawn the
            // next obstacle.
            if (GameObject.FindGameObjectWithTag("Player").transform.position.y >= transform.position.y - 3f && canCreate)
            {
                TapModeLevel.isCreated = false;
                canCreate = false;
            }
        }
    }
}

/*
 * Clears DodgeLevel.isCreated and adds one to DodgeLevel.count once, when the player climbs to
 * within 3 units below this obstacle, and destroys the obstacle after it falls more than 5 units
 * below the Limit collider's center.
 */
using UnityEngine;

public class DodgeObsDestroy : MonoBehaviour
{
    private bool initiated;
    // Start is called before the first frame update
    void Start()
    {
        initiated = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(GameObject.FindGameObjectWithTag("Player") != null)
        {
            if(GameObject.FindGameObjectWithTag("Player").transform.position.y >= transform.position.y - 3f && !initiated)
            {
                DodgeLevel.isCreated = false;
                DodgeLevel.count += 1;
                // Latching here keeps count from rising again on every later frame.
                initiated = true;
            }
        }

        if(transform.position.y < GameObject.Find("Limit").GetComponent<EdgeCollider2D>().bounds.center.y - 5f)
        {
            Destroy(gameObject);
        }
    }
}

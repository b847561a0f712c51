/*
 * While the player has no horizontal velocity, turns this object toward 180 degrees about z when
 * the player is left of x = 0, and back toward 0 otherwise.
 */
using UnityEngine;

public class SmartRotate : MonoBehaviour
{
    bool rotateRight;
    [SerializeField] float speed;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        if(GameObject.FindGameObjectWithTag("Player") != null)
        {
            GameObject player = GameObject.FindGameObjectWithTag("Player");

            // Exact zero test: any horizontal motion freezes the rotation where it is.
            if(player.GetComponent<Rigidbody2D>().velocity.x == 0)
            {
                if(player.transform.position.x < 0)
                {
                    rotateRight = true;
                }else
                {
                    rotateRight = false;
                }

                if(rotateRight)
                {
                    // Steps the angle linearly by at most speed degrees per second; once the
                    // target is reached it is held there.
                    transform.eulerAngles = Vector3.MoveTowards(transform.eulerAngles, new Vector3(0,0,180), speed * Time.deltaTime);
                }else if(!rotateRight)
                {
                    transform.eulerAngles = Vector3.MoveTowards(transform.eulerAngles, new Vector3(0, 0, 0), speed * Time.deltaTime);
                }
            }
        }
    }
}

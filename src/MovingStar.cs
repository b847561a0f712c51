/*
 * Moves the object back and forth horizontally between leftPos and rightPos at speed units per
 * second, starting leftward and keeping its current y.
 */
using UnityEngine;

public class MovingStar : MonoBehaviour
{
    private bool moveLeft;

    [SerializeField] private float leftPos;
    [SerializeField] private float rightPos;
    [SerializeField] private float speed;

    void Start()
    {
        moveLeft = true;
    }

    void Update()
    {
        if (moveLeft)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(leftPos, transform.position.y), speed * Time.deltaTime);
        }
        else if (!moveLeft)
        {
            transform.position = Vector3.MoveTowards(transform.position, new Vector3(rightPos, transform.position.y), speed * Time.deltaTime);
        }

        // MoveTowards lands exactly on its target, so this equality check is what flips direction
        // at each end; the target's z is 0, so z is pulled to 0 as well.
        if (transform.position == new Vector3(leftPos, transform.position.y))
        {
            moveLeft = false;
        }
        else if (transform.position == new Vector3(rightPos, transform.position.y))
        {
            moveLeft = true;
        }
    }
}

/*
 * Spins the object about z with a speed that swings back and forth between about +5 and -5,
 * reversing the rotation direction in between.
 */
using UnityEngine;

public class PatternRotate : MonoBehaviour
{
    [SerializeField] float startSpeed, deltaDelay;
    float rotationSpeed;
    bool reduceSpeed;

    // Start is called before the first frame update
    void Start()
    {
        rotationSpeed = startSpeed;
    }

    // Update is called once per frame
    void Update()
    {
        transform.Rotate(new Vector3(0, 0, 45) * Time.deltaTime * rotationSpeed);

        // Direction flips only at the limits; between them reduceSpeed keeps its value, so speed
        // ramps steadily at deltaDelay per second.
        if (rotationSpeed >= 5f)
        {
            reduceSpeed = true;
        }else if(rotationSpeed <= -5f)
        {
            reduceSpeed = false;
        }

        if (reduceSpeed)
        {
            rotationSpeed -= Time.deltaTime * deltaDelay;
        }else if(!reduceSpeed)
        {
            rotationSpeed += Time.deltaTime * deltaDelay;
        }
    }
}

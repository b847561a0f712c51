/*
 * Moves the object on an ellipse around center, with radius1 on x and radius2 on y, completing one
 * lap every timeToCompleteCircle seconds.
 */
using UnityEngine;

public class OrbitalMovement : MonoBehaviour
{
    [SerializeField] float radius1, radius2;
    float currentAngle, speed;
    [SerializeField] float timeToCompleteCircle;
    [SerializeField] GameObject center;


    // Start is called before the first frame update
    void Start()
    {
        
    }

    private void Awake()
    {
        speed = 2 * Mathf.PI / timeToCompleteCircle;
    }

    // Update is called once per frame
    void Update()
    {
        // Recomputed each frame so changes to timeToCompleteCircle take effect at once; for
        // example 4 seconds gives about 1.57 radians per second.
        speed = 2 * Mathf.PI / timeToCompleteCircle;
        currentAngle += Time.deltaTime * speed;

        if (center != null)
        {
            float x = center.transform.position.x + radius1 * Mathf.Cos(currentAngle);
            float y = center.transform.position.y + radius2 * Mathf.Sin(currentAngle);

            transform.position = new Vector3(x, y, transform.position.z);
        }
    }
}

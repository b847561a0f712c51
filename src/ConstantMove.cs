using UnityEngine;

/// <summary>
/// Slides right to x = distanceToMove, then jumps back to -distanceToMove.
/// </summary>
public class ConstantMove : MonoBehaviour
{
    [SerializeField] float speed, distanceToMove;

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // With distanceToMove 10 and speed 5, one pass from -10 to 10 takes 4 seconds.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(distanceToMove, transform.position.y), speed * Time.deltaTime);
        if(transform.position == new Vector3(distanceToMove, transform.position.y))
        {
            transform.position = new Vector3(-distanceToMove, transform.position.y);
        }
    }
}

using UnityEngine;

public class RotatingObject : MonoBehaviour
{
    [SerializeField] float rotationSpeed;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        // Spins at 45 × rotationSpeed degrees per second, and a negative speed reverses the
        // direction.
        transform.Rotate(new Vector3(0, 0, 45) * Time.deltaTime * rotationSpeed);
    }
}

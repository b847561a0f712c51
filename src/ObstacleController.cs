/*
 * Once the star object is gone, destroys the listed objects and spawns a tinted particle effect a
 * single time; the obstacle destroys itself when it has no children left.
 */
using UnityEngine;

public class ObstacleController : MonoBehaviour
{
    [SerializeField] GameObject star;
    [SerializeField] GameObject[] objectToDestroy;
    [SerializeField] GameObject particle;

    bool isCreated;
    
    // Start is called before the first frame update
    void Start()
    {
        isCreated = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(star == null && !isCreated)
        {
            foreach(GameObject go in objectToDestroy)
            {
                // Skips entries already destroyed, since a destroyed Unity object compares as
                // false.
                if(go) Destroy(go);
            }

            particle.GetComponent<ParticleSystem>().startColor = new Color32(234, 173, 102, 255);
            Instantiate(particle, transform.position, Quaternion.identity);
            isCreated = true;
        }

        if(gameObject.transform.childCount == 0)
        {
            Destroy(gameObject);
        }
    }
}

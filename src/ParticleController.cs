/*
 * Removes its object 3.5 seconds after its first Update.
 */
using UnityEngine;

public class ParticleController : MonoBehaviour
{
    private void Start()
    {
        
    }

    private void Update()
    {
        Destroy(gameObject, 3.5f);
    }
}

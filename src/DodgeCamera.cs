/*
 * Holds empty Start and Update methods, so attaching it has no effect at runtime.
 */
using UnityEngine;

public class DodgeCamera : MonoBehaviour
{
    void Start()
    {
        
    }

    void Update()
    {
        
    }

}

/*
 * Enables both wall colliders only while PlayerController.clickedOn is true and disables them
 * otherwise, rechecked every frame.
 */
using UnityEngine;

public class WallController : MonoBehaviour
{
    [SerializeField] private BoxCollider2D col1;
    [SerializeField] private BoxCollider2D col2;

    void Start()
    {

    }

    void Update()
    {
        if (PlayerController.clickedOn)
        {
            col1.enabled = true;
            col2.enabled = true;
        }
        else if (!PlayerController.clickedOn)
        {
            col1.enabled = false;
            col2.enabled = false;
        }
    }
}

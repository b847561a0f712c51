using UnityEngine;

public class BackgroundDestroy : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        // Removed once its whole box, top edge included, has dropped below the top of the "Limit"
        // edge collider.
        if(GetComponent<BoxCollider2D>().bounds.max.y < GameObject.Find("Limit").GetComponent<EdgeCollider2D>().bounds.max.y)
        {
            Destroy(gameObject);
        }
    }
}

/*
 * Gives this object a random color from a fixed palette at start: Awake fills the palette, then
 * Start tints a SpriteRenderer, an Image, or both if present.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorSettings : MonoBehaviour
{
    [SerializeField] Color32[] colors;
    [SerializeField] int rangeMin, rangeMax;

    private void Awake()
    {
        // Overwrites the first four entries set in the inspector, so the array must hold at least
        // four colors.
        colors[0] = new Color32(242,106,68,255);
        colors[1] = new Color32(237,27,76,255);
        colors[2] = new Color32(198,225,112,255);
        colors[3] = new Color32(240,183,71,255);
    }

    // Start is called before the first frame update
    void Start()
    {
        if (GetComponent<SpriteRenderer>() != null)
        {
            GetComponent<SpriteRenderer>().color = colors[UnityEngine.Random.Range(0, 4)];
        }
        if (GetComponent<Image>() != null)
        {
            GetComponent<Image>().color = colors[UnityEngine.Random.Range(rangeMin, rangeMax)];
        }
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}

/*
 * Picks one of four fixed colors at random in Awake and tints every Wall-tagged UI Image with it,
 * publishing the choice in a static field.
 */
using UnityEngine;
using UnityEngine.UI;

public class WallColor : MonoBehaviour
{
    [SerializeField] private Color32[] colors;

    public static Color32 choosenColor;

    private void Awake()
    {
        // Overwrites the inspector values, so colors must have at least four slots.
        colors[0] = new Color32(255, 202, 0, 255);
        colors[1] = new Color32(0, 169, 255, 255);
        colors[2] = new Color32(177, 90, 255, 255);
        colors[3] = new Color32(111, 255, 64, 255);

        choosenColor = colors[Random.Range(0, 4)];
    }

    void Start()
    {
        // Start runs after Awake, so choosenColor is already set; only Wall-tagged objects active
        // at this point are found.
        GameObject[] walls = GameObject.FindGameObjectsWithTag("Wall");

        foreach (GameObject wall in walls)
        {
            if (wall.GetComponent<Image>() != null)
            {
                wall.GetComponent<Image>().color = choosenColor;
            }
        }
    }

    void Update()
    {

    }
}

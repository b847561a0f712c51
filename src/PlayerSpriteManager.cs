/*
 * Shows the chosen player sprite, using the PlayerPrefs string "childName" parsed as an index into
 * playerSprites.
 */
using UnityEngine;

public class PlayerSpriteManager : MonoBehaviour
{
    [SerializeField] private Sprite[] playerSprites;

    private int spriteNo;

    private void Start()
    {
        // The stored string has to be a whole number within the array's range.
        spriteNo = int.Parse(PlayerPrefs.GetString("childName"));
        if (GameObject.FindGameObjectWithTag("Player") != null)
            GameObject.FindGameObjectWithTag("Player").GetComponent<SpriteRenderer>().sprite = playerSprites[spriteNo];
    }

    private void Update()
    {

    }
}

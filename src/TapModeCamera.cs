/*
 * Keeps the camera on the player only while the player is at or above it, so it follows upward but
 * never back down, and plays the death clip once when either tap or dodge mode reports death.
 */
using UnityEngine;

public class TapModeCamera : MonoBehaviour
{
    private bool canFollow;

    private GameObject player;

    [SerializeField] private AudioClip deathClip;
    private bool canPlay;

    void Start()
    {
        canPlay = true;

        canFollow = false;
    }

    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");

        if (player != null)
        {
            if (player.transform.position.y >= transform.position.y)
            {
                canFollow = true;
            }
            else
            {
                canFollow = false;
            }

            if (canFollow)
            {
                transform.position = new Vector3(0.00f, player.transform.position.y, transform.position.z);
            }
        }

        if (TapController.isDead || DodgeController.isDead)
        {
            if (canPlay)
            {
                GetComponent<AudioSource>().PlayOneShot(deathClip);

                // Latch so PlayOneShot fires once rather than every frame while isDead stays true.
                canPlay = false;
            }
        }
    }
}

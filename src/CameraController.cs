/*
 * Plays the death sound once, moves the camera up by 4 units whenever the static canFollow flag is
 * set, and reports rank-based achievements for a signed-in user. canFollow works as a one-shot
 * request. While it is false the camera records its height. Once it is set, the camera eases
 * toward that height plus 4 and clears the flag on arrival.
 */
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class CameraController : MonoBehaviour
{
    private GameObject player;
    private GameObject target;

    public static bool canFollow;
    [SerializeField] private AudioClip deathClip;
    private bool canPlay;

    private float yPos;

    private void Awake()
    {
        // Latch so the death clip plays only on the first frame PlayerController.isDead is seen.
        // This class never sets it back to true.
        canPlay = true;
    }

    void Start()
    {
        canFollow = false;
    }

    void Update()
    {
        player = GameObject.FindGameObjectWithTag("Player");
        target = GameObject.Find("camPos");

        if (PlayerController.isDead == true && canPlay == true)
        {
            GetComponent<AudioSource>().PlayOneShot(deathClip);
            canPlay = false;
        }
        
        if (player != null)
        {

            if(canFollow == true)
            {
                // Moves at 5 units per second, so going from y 10 to 14 takes about 0.8 s. The x
                // position is forced to 0.
                transform.position = Vector3.MoveTowards(transform.position, new Vector3(0f, (yPos + 4f), transform.position.z), 5f * Time.deltaTime);
            }
            else if(canFollow == false)
            {
                yPos = transform.position.y;
            }

            // Exact float equality can hold because Vector3.MoveTowards returns the target itself
            // once it is within one step.
            if(transform.position.y == yPos + 4f)
            {
                canFollow = false;
            }
        }

        if (Social.localUser.authenticated)
        {
            // A rank not loaded yet (null) and rank "0" are skipped before parsing.
            if (!string.IsNullOrEmpty(ScoreHolder.rankString) && ScoreHolder.rankString != "0" && int.Parse(ScoreHolder.rankString) <= 10)
            {
                PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_royal_family, 100f, success => { });
            }
            
            // Rank 1 also passes the top-10 check above, so both achievements are reported in the
            // same frame.
            if(ScoreHolder.rankString == "1")
            {
                PlayGamesPlatform.Instance.ReportProgress(GPGSIds.achievement_all_hail_the_king, 100f, success => { });
            }
        }

    }

}

/*
 * Controls the player in tap mode. The body stays kinematic until the first tap, each tap sets an
 * upward velocity of 7, and the object spins all the time. Touching an Enemy ends the run: it sets
 * the static isDead flag that IntAd2 watches, saves the best score, run score, death count and
 * star balance, and destroys this object. Touching a Star adds one to the score and star balance
 * and, for signed-in users, increments three collector achievements. The star balance lives on the
 * PlayerController of the player reference, loaded from ShopData in Start.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using UnityEngine.SocialPlatforms;

public class TapController : MonoBehaviour
{


    private Rigidbody2D rb;
    [SerializeField] private GameObject particle;
    [SerializeField] private GameObject screenFlash;
    private float jumpSpeed = 7f;
    [HideInInspector] public int tapScore;
    [HideInInspector] public int tapHighScore;
    /// <summary>
    /// Static so the ad script can read it. It is reset in Start because statics persist across
    /// scene loads.
    /// </summary>
    public static bool isDead;
    [SerializeField] private GameObject player;
    PlayerController playerController;
    [SerializeField] private AudioClip collectClip;
    [SerializeField] private AudioClip clickClip;
    [SerializeField] private GameObject starParticle;
    [SerializeField] private AudioSource source;
    [SerializeField] private AudioSource source2;

    void Start()
    {
        isDead = false;
        tapScore = 0;
        tapHighScore = 0;
        rb = GetComponent<Rigidbody2D>();
        // Keeps gravity off until the first tap makes the body dynamic.
        rb.isKinematic = true;
        playerController = player.GetComponent<PlayerController>();
        playerController.starBalance = ShopData.LoadBalance();
    }

    void Update()
    {     

        // && binds tighter than ||, so this reads as a touch that began this frame, or a mouse
        // click.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0))
        {
            // While PlayPause.disableJump is set, taps still reach here but are ignored.
            if (!PlayPause.disableJump)
            {
                rb.isKinematic = false;
                rb.velocity = Vector2.up * jumpSpeed;
                source.PlayOneShot(clickClip);
            }
            
        }

        // 45 × -3 gives -135 degrees per second, a clockwise spin.
        transform.Rotate(new Vector3(0, 0, 45) * Time.deltaTime * -3);

        // Looks the Score object up by name every frame, so it must exist in the scene under that
        // name.
        GameObject.Find("Score").GetComponent<Text>().text = tapScore.ToString();
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Enemy" && !isDead)
        {
            isDead = true;
            Instantiate(particle, transform.position, Quaternion.identity);
            screenFlash.SetActive(true);
            GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("shake");

            // The static counter is stored in PlayerPrefs, where the ad scripts read it to decide
            // when to show an ad.
            PlayerController.deathCounter += 1;
            PlayerPrefs.SetInt("deathCounter", PlayerController.deathCounter);

            // tapHighScore starts at 0 and rises with tapScore, so the stored best is passed to
            // SaveTapScore only when this run's count exceeds it.
            if (SaveTapScore.LoadTapScore() < tapHighScore)
            {
                SaveTapScore.Score(this);
            }

            // The last run's score is stored under "tapScore" whether or not it is a new best.
            PlayerPrefs.SetInt("tapScore", tapScore);

            ShopData.SaveBalance(playerController);

            // Destroying the player ends Update; isDead keeps a second enemy met in the same step
            // from running the death branch again.
            Destroy(gameObject);
        }

        // A separate if rather than else-if, so an Enemy check never stops a Star check.
        if (other.gameObject.tag == "Star")
        {
            Instantiate(starParticle, other.gameObject.transform.position, Quaternion.identity);
            source2.PlayOneShot(collectClip);
            // This class writes starBalance to storage only on death, through SaveBalance.
            playerController.starBalance += 1;
            tapScore += 1;
            tapHighScore += 1;
            if (Social.localUser.authenticated)
            {
                PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_junior_collector, 1, success => { });
                PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_senior_collector, 1, success => { });
                PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_the_ultimate_collector, 1, success => { });
            }
            // Removing the star keeps it from being collected again.
            Destroy(other.gameObject);
        }
    }
}

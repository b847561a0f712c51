/*
 * Moves this object toward a target at a speed that rises with survival time, counting whole
 * seconds survived as the score shown in the "Score" text. Each tap either starts the tilting or
 * flips its direction between -45 and +45 degrees about z. Touching a "Star" adds to the linked
 * PlayerController's starBalance and bumps the collector achievements. Touching an "Enemy" sets
 * the shared isDead flag, plays the death effects, saves the best score, death count and balance,
 * then destroys this object.
 */
using UnityEngine;
using UnityEngine.UI;
using GooglePlayGames;

public class DodgeController : MonoBehaviour
{
    /// <summary>
    /// Picks which of the two tilt angles Update turns toward; each tap after the first flips it.
    /// </summary>
    private bool rotateRight;
    /// <summary>
    /// Stays false until the first tap, so the first tap only starts tilting and later taps flip
    /// the direction.
    /// </summary>
    private bool canStart;

    [SerializeField] private GameObject target;
    [SerializeField] private GameObject particle;
    [SerializeField] private GameObject screenFlash;
    [SerializeField] private GameObject starParticle;

    [HideInInspector] public int dodgeScore;
    [HideInInspector] public int dodgeHighScore;

    /// <summary>
    /// Seconds survived, summed from Time.deltaTime; both score fields and the speed steps are
    /// derived from it.
    /// </summary>
    private float increaseScore;
    /// <summary>
    /// Static, so every instance shares it; Start resets it, and it stops a second Enemy contact
    /// from repeating the death steps.
    /// </summary>
    public static bool isDead;

    [SerializeField] private float rotateSpeed;
    [SerializeField] private GameObject player;
    private PlayerController playerController;
    [SerializeField] AudioClip collectClip;

    private float speed;

    private void Start()
    {
        increaseScore = 0;
        isDead = false;
        screenFlash.SetActive(false);
        // Star pickups and the balance save on death both go through this PlayerController, so the
        // lookup has to happen before any collision.
        playerController = player.GetComponent<PlayerController>();
        playerController.starBalance = ShopData.LoadBalance();
        canStart = false;
        rotateRight = true;
        speed = 3f;
    }

    private void Update()
    {
        increaseScore += Time.deltaTime;
        // F0 rounds to the nearest whole second, e.g. 2.6 seconds gives "3"; the high-score field
        // gets the same value and is compared with the saved best on death.
        dodgeScore = int.Parse(increaseScore.ToString("F0"));
        dodgeHighScore = int.Parse(increaseScore.ToString("F0"));

        GameObject.Find("Score").GetComponent<Text>().text = dodgeScore.ToString("F0");

        transform.position = Vector3.MoveTowards(transform.position, target.transform.position, speed * Time.deltaTime);

        // && binds tighter than ||, so either a new touch or a mouse press counts as a tap; taps
        // are ignored while PlayPause.disableJump is set.
        if (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0))
        {
            if (!PlayPause.disableJump)
            {
                if (!canStart)
                    canStart = true;
                else if (canStart)
                {
                    if (rotateRight)
                        rotateRight = false;
                    else if (!rotateRight)
                        rotateRight = true;
                }
            }
        }

        if (canStart)
        {
            if (rotateRight)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, -45), rotateSpeed * Time.deltaTime);
            else if (!rotateRight)
                transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, 45), rotateSpeed * Time.deltaTime);
        }

        // Speed rises by 0.5 every ten seconds, capping at 5 from 40 seconds on; at exactly 10,
        // 20, 30 or 40 no branch matches, so the previous speed holds for that frame.
        if (increaseScore > 10 && increaseScore < 20)
            speed = 3.5f;
        else if (increaseScore > 20 && increaseScore < 30)
            speed = 4f;
        else if (increaseScore > 30 && increaseScore < 40)
            speed = 4.5f;
        else if (increaseScore > 40)
            speed = 5f;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // score

        if (other.gameObject.tag == "Star")
        {
            Instantiate(starParticle, other.gameObject.transform.position, Quaternion.identity);
            GetComponent<AudioSource>().PlayOneShot(collectClip);

            playerController.starBalance++;

            // Achievements are only incremented while a platform user is signed in, and the
            // callbacks ignore the result.
            if (Social.localUser.authenticated)
            {
                // Unlock the Achievement.
                PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_junior_collector, 1, success => { });
                PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_senior_collector, 1, success => { });
                PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_the_ultimate_collector, 1, success => { });
            }

            Destroy(other.gameObject);
        }

        // death

        if (other.gameObject.tag == "Enemy" && !isDead)
        {
            isDead = true;

            Instantiate(particle, transform.position, Quaternion.identity);
            screenFlash.SetActive(true);
            GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("shake");

            // The stored record is only replaced when this run's value is higher.
            if (SaveDodgeScore.LoadDodgeScore() < dodgeHighScore)
            {
                SaveDodgeScore.Score(this);
            }

            PlayerController.deathCounter++;
            PlayerPrefs.SetInt("deathCounter", PlayerController.deathCounter);

            PlayerPrefs.SetInt("dodgeScore", dodgeScore);
            ShopData.SaveBalance(playerController);

            // Destroying this object ends movement and scoring for the run.
            Destroy(gameObject);
        }
    }
}

/*
 * Runs a slingshot-style ball that is tied by a SpringJoint2D to an object tagged "Holder". While
 * the ball is pressed it follows the pointer within a clamped range, and on release it flies. Once
 * its speed starts to drop, the spring is cut and the holder removed. Collecting a "Star" freezes
 * the ball, spawns a new holder, adds to the counts and starts Flash, which hands control to
 * CameraController and LevelManager through their static flags. Hitting an "Enemy" records the
 * score, death count and balance, then destroys the ball.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using GooglePlayGames;
using UnityEngine.SocialPlatforms;

public class PlayerController : MonoBehaviour
{
    [SerializeField] private GameObject particle;
    [SerializeField] private GameObject screenFlash;
    [SerializeField] private GameObject trail;
    [SerializeField] AudioClip collectClip;

    private Rigidbody2D rb;
    /// <summary>
    /// Static flags are reset in Awake because they outlive each scene load.
    /// </summary>
    public static bool isDead;
    private float circleRadius;

    private Vector2 prevVelocity;

    public static bool clickedOn;
    private Ray holderToObj;
    [SerializeField] private Transform holder;
    private Ray rayToMouse;

    [HideInInspector] public int highScore;
    [HideInInspector] public int score;
    [HideInInspector] public int starBalance;

    public static int deathCounter;

    private void Awake()
    {
        isDead = false;
        starBalance = ShopData.LoadBalance();
        clickedOn = false;

        // Spawns the first holder at the ball's position; Update attaches the spring to whatever
        // holder object exists.
        Instantiate(holder.gameObject, transform.position, Quaternion.identity);

        screenFlash.SetActive(false);
        rb = GetComponent<Rigidbody2D>();

        // Restores the running death total so that each death adds to the saved count.
        deathCounter = PlayerPrefs.GetInt("deathCounter");
        }

    private void Start()
    {
        CircleCollider2D circleCollider = GetComponent<CircleCollider2D>();
        highScore = 0;
        score = 0;
        circleRadius = circleCollider.radius;
    }

    private void Update()
    {
        if (GameObject.FindGameObjectWithTag("Holder") != null)
        {
            GetComponent<SpringJoint2D>().connectedBody = GameObject.FindGameObjectWithTag("Holder").GetComponent<Rigidbody2D>();
            rayToMouse = new Ray(GameObject.FindGameObjectWithTag("Holder").transform.position, Vector3.zero);
        }

        // Dragging is only allowed while a holder exists, the camera is not following and the game
        // is not paused.
        if (clickedOn && GameObject.FindGameObjectWithTag("Holder") != null && !CameraController.canFollow && !PlayPause.paused)
        {
            Drag();
        }

        if (GetComponent<SpringJoint2D>() != null && !rb.isKinematic)
        {
            // A smaller squared speed than last frame means the spring has started slowing the
            // ball. The code then cuts the spring, destroys the holder and restores last frame's
            // velocity, so the ball leaves at its peak speed.
            if (prevVelocity.sqrMagnitude > rb.velocity.sqrMagnitude)
            {
                GetComponent<SpringJoint2D>().enabled = false;
                Destroy(GameObject.FindGameObjectWithTag("Holder"));
                rb.velocity = prevVelocity;
            }
        }

        if (!rb.isKinematic)
            transform.Rotate(new Vector3(0f, 0f, 45f) * Time.deltaTime * -rb.velocity.y);

        prevVelocity = rb.velocity;

        // Forcing gravity to zero every frame keeps the ball on a straight line after release.
        rb.gravityScale = 0f;

        // A trail piece is spawned every frame the ball moves.
        if (rb.velocity.y != 0 || rb.velocity.x != 0)
            Instantiate(trail, transform.position, Quaternion.identity);

        if (GameObject.Find("Score") != null)
            GameObject.Find("Score").GetComponent<Text>().text = score.ToString();
    }

    private void OnMouseDown()
    {
        clickedOn = true;
    }

    private void OnMouseUp()
    {
        // Releasing the press hands the ball back to physics so the stretched spring can pull on
        // it.
        rb.isKinematic = false;
        clickedOn = false;
    }

    private void Drag()
    {
        Vector3 mousePos = Camera.main.ScreenToWorldPoint(Input.mousePosition);

        // Prevent player from going beyond holder range
        GameObject.FindGameObjectWithTag("Holder").GetComponent<SpriteRenderer>().enabled = true;
        Vector2 direction = mousePos - GameObject.FindGameObjectWithTag("Holder").transform.position;
        // Pointers farther than the square root of 2 (about 1.41) from the holder are clamped to
        // 1.25 units along the same direction. For example, a pointer 3 units away gives a squared
        // distance of 9, so the ball is placed 1.25 units out. rayToMouse's origin was set to the
        // holder in Update.
        if (direction.sqrMagnitude > (2 * 1f))
        {
            rayToMouse.direction = direction;
            mousePos = rayToMouse.GetPoint(2 * 0.625f);
        }

        mousePos.z = 0f;
        transform.position = mousePos;
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        // score

        if (other.gameObject.tag == "Star")
        {
            if (PlayerPrefs.GetInt("vibrateNo") == 0)
                Handheld.Vibrate();

            // Freezing the ball here lets it rest until the next drag, and re-enabling the spring
            // ties it to the holder spawned below.
            rb.isKinematic = true;
            rb.velocity = Vector3.zero;
            GetComponent<SpringJoint2D>().enabled = true;

            Instantiate(holder.gameObject, transform.position, Quaternion.identity);

            starBalance++;
            highScore++;
            score++;

            // Flash runs the camera shake and screen flash, then after 0.8 seconds sets the camera
            // and level flags.
            StartCoroutine("Flash");

            Destroy(other.gameObject);

            if (Social.localUser.authenticated)
            {
                // Unlock the Achievement.
                PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_junior_collector, 1, success => { });
                PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_senior_collector, 1, success => { });
                PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_the_ultimate_collector, 1, success => { });
            }

            GetComponent<AudioSource>().PlayOneShot(collectClip);
        }

        // death

        if (other.gameObject.tag == "Enemy" && !isDead)
        {
            isDead = true;

            Instantiate(particle, transform.position, Quaternion.identity);
            screenFlash.SetActive(true);
            GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("shake");

            // The saved best is only overwritten when this run's count is higher.
            if (SaveScore.LoadScore() < highScore)
            {
                SaveScore.Score(this);
            }

            // The last run's score is always stored, even when it does not beat the best.
            PlayerPrefs.SetInt("score", score);

            deathCounter++;
            PlayerPrefs.SetInt("deathCounter", deathCounter);

            ShopData.SaveBalance(this);
            Destroy(gameObject);
        }
    }

    private IEnumerator Flash()
    {
        GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("shake");
        screenFlash.SetActive(true);

        yield return new WaitForSeconds(0.5f);

        screenFlash.SetActive(false);
        GameObject.Find("Main Camera").GetComponent<Animator>().SetTrigger("stop");

        yield return new WaitForSeconds(0.3f);

        // These static flags are read by the camera and level code, ending this star's pickup
        // sequence.
        CameraController.canFollow = true;
        LevelManager.isCreated = false;
    }

    private IEnumerator GameOver()
    {
        yield return new WaitForSeconds(1f);
        SceneManager.LoadScene("GameOver");
    }
}

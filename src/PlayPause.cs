/*
 * Pause menu for a game scene. The static paused and disableJump flags are shared with other
 * scripts, and Update turns paused into Time.timeScale and pause-screen visibility each frame, so
 * setting the flag is all pausing and resuming need. It also shows the saved star balance.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PlayPause : MonoBehaviour {
    public static bool paused;
    public static bool disableJump;

    [SerializeField]
    private Button pauseButton;
    [SerializeField]
    private GameObject pauseScreen;

    [SerializeField]
    private Text amount;

    [SerializeField]
    private AudioClip clickSound;

    void Start() {
        pauseScreen.SetActive(false);
        paused = false;
        disableJump = false;
    }

    void Update() {
        // Pausing is offered only while PlayerController.clickedOn is false and an object tagged
        // Player exists.
        if (! PlayerController.clickedOn && GameObject.FindGameObjectWithTag("Player") != null) {
            pauseButton.interactable = true;
        } else {
            pauseButton.interactable = false;
        }

        if (paused) {
            Time.timeScale = 0;
            pauseScreen.SetActive(true);
        } else {
            Time.timeScale = 1;
            pauseScreen.SetActive(false);
        }

        amount.text = ShopData.LoadBalance().ToString();
    }

    public void PauseButton() {
        paused = true;

        GetComponent<AudioSource>().PlayOneShot(clickSound);
    }

    public void Resume() {
        paused = false;

        GetComponent<AudioSource>().PlayOneShot(clickSound);

        disableJump = false;
    }

    public void Home() {
        GetComponent<AudioSource>().PlayOneShot(clickSound);

        SceneManager.LoadScene("Entry");
    }

    public void MouseOver() {
        // Raises disableJump; Start and Resume are where this class clears it.
        disableJump = true;
    }
}

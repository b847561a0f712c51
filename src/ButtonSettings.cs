/*
 * Menu button handlers: Escape or Back return to the Entry scene, Restart loads the scene named in
 * levelToLoad, and RateUs opens the store listing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class ButtonSettings : MonoBehaviour {
    [SerializeField]
    private string levelToLoad;
    [SerializeField]
    private AudioClip clickSound;

    void Start() {

    }

    void Update() {
        if (Input.GetKeyDown(KeyCode.Escape)) {
            SceneManager.LoadScene("Entry");
        }
    }

    public void Restart() {
        // Needs an AudioSource on this object; the click starts just before the scene load
        // replaces this scene.
        GetComponent<AudioSource>().PlayOneShot(clickSound);
        SceneManager.LoadScene(levelToLoad);
    }

    public void Back() {
        GetComponent<AudioSource>().PlayOneShot(clickSound);
        SceneManager.LoadScene("Entry");
    }

    public void RateUs() {
        Application.OpenURL("market://details?id=com.GarraTia.Slingshot");
    }
}

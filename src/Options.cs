/*
 * Animates an options panel that slides in from 4 units left of its parent while this button turns
 * to -90 degrees, and slides back out when closed. Its three buttons respond only while the panel
 * sits fully open. The sound and vibration buttons toggle by the sprite they show, and Update
 * redraws those sprites each frame from AudioListener.volume and the "vibrateNo" PlayerPrefs key.
 */
using UnityEngine;
using UnityEngine.UI;

public class Options : MonoBehaviour {
    private bool openOptions;
    private int vibrateNo;

    [SerializeField]
    private GameObject optionsBar;
    [SerializeField]
    private Button soundButton;
    [SerializeField]
    private Button adButton;
    [SerializeField]
    private Button gdprButton;
    [SerializeField]
    private Sprite soundOn;
    [SerializeField]
    private Sprite soundOff;
    [SerializeField]
    private Sprite vibrateOn;
    [SerializeField]
    private Sprite vibrateOff;

    [SerializeField]
    private AudioClip clickSound;

    void Start() {
        openOptions = false;
        optionsBar.transform.position = new Vector3(optionsBar.transform.parent.transform.position.x - 4f, optionsBar.transform.position.y);

        vibrateNo = PlayerPrefs.GetInt("vibrateNo");
    }

    void Update() {
        if (openOptions) {
            // Turns at 250 degrees and slides 10 units per second, so the 4-unit slide takes about
            // 0.4 seconds.
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, -90), 250 * Time.deltaTime);
            optionsBar.transform.position = Vector3.MoveTowards(optionsBar.transform.position, new Vector3(optionsBar.transform.parent.transform.position.x, optionsBar.transform.position.y), 10f * Time.deltaTime);
        } else {
            transform.rotation = Quaternion.RotateTowards(transform.rotation, Quaternion.Euler(0, 0, 0), 250 * Time.deltaTime);
            optionsBar.transform.position = Vector3.MoveTowards(optionsBar.transform.position, new Vector3(optionsBar.transform.parent.transform.position.x - 4f, optionsBar.transform.position.y), 10f * Time.deltaTime);
        }

        // buttons interactable
        if (optionsBar.transform.position == new Vector3(optionsBar.transform.parent.transform.position.x, optionsBar.transform.position.y)) {
            soundButton.interactable = true;
            adButton.interactable = true;
            gdprButton.interactable = true;
        } else {
            soundButton.interactable = false;
            adButton.interactable = false;
            gdprButton.interactable = false;
        }

        // sound on or off
        if (AudioListener.volume == 1) {
            soundButton.image.sprite = soundOn;
        } else if (AudioListener.volume == 0) {
            soundButton.image.sprite = soundOff;
        }

        // 0 means vibration on, and an unset key also reads as 0; adButton is the button carrying
        // the vibration sprites.
        if (PlayerPrefs.GetInt("vibrateNo") == 0) {
            adButton.image.sprite = vibrateOn;
         } else if (PlayerPrefs.GetInt("vibrateNo") == 1) {
            adButton.image.sprite = vibrateOff;
        }
    }

    public void OptionsOpenClose() {
        GetComponent<AudioSource>().PlayOneShot(clickSound);

        if (!openOptions) {
            openOptions = true;
        } else if (openOptions){
            openOptions = false;
        }
    }

    public void Sound() {
        // Toggles by the sprite shown; Update swaps the sprite on the next frame to match the new
        // volume.
        if (soundButton.image.sprite == soundOn) {
            AudioListener.volume = 0;
        } else if (soundButton.image.sprite == soundOff) {
            AudioListener.volume = 1;
        }
    }

    public void RateUs() {
        Application.OpenURL("market://details?id=com.GarraTia.Slingshot");
    }

    public void Vibrate() {
        if (adButton.image.sprite == vibrateOn) {
            vibrateNo = 1;
            PlayerPrefs.SetInt("vibrateNo", vibrateNo);
        }
        else if (adButton.image.sprite == vibrateOff) {
            vibrateNo = 0;
            PlayerPrefs.SetInt("vibrateNo", vibrateNo);
        }
    }
}

/*
 * Cycles a mode label through SLING, TAP and DODGE MODE with two arrow buttons. Update enables
 * each arrow only when there is a mode in its direction, and MainScreen reads the same label to
 * pick the scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class ModeManager : MonoBehaviour {
    [SerializeField]
    private Button right;
    [SerializeField]
    private Button left;
    [SerializeField]
    private Text modeText;

    [SerializeField]
    private AudioClip clickSound;

    void Start() {
        modeText.text = "SLING MODE";
        // Both arrows stay off until the first Update sets them from the label.
        left.interactable = false;
        right.interactable = false;
    }

    void Update() {
        if (modeText.text == "SLING MODE") {
            left.interactable = false;
            right.interactable = true;
        } else if (modeText.text == "TAP MODE") {
            left.interactable = true;
            right.interactable = true;
        } else if (modeText.text == "DODGE MODE") {
            left.interactable = true;
            right.interactable = false;
        }
    }

    public void Right() {
        if (modeText.text == "SLING MODE") {
            modeText.text = "TAP MODE";
        } else if (modeText.text == "TAP MODE") {
            modeText.text = "DODGE MODE";
        }

        // The click plays even when the label is at an end and does not change.
        GetComponent<AudioSource>().PlayOneShot(clickSound);
    }

    public void Left() {
        if (modeText.text == "TAP MODE") {
            modeText.text = "SLING MODE";
        } else if (modeText.text == "DODGE MODE"){
            modeText.text = "TAP MODE";
        }

        GetComponent<AudioSource>().PlayOneShot(clickSound);
    }
}

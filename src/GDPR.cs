/*
 * Shows and hides a consent form and stores the choice in PlayerPrefs under "consentNo": 0 for
 * personalized, 1 for non-personalized. An unset key also reads as 0. Escape closes the form
 * without storing anything.
 */
using UnityEngine;

public class GDPR : MonoBehaviour {
    [SerializeField]
    private GameObject gdprForm;

    private int consentNo;

    void Start() {
        gdprForm.SetActive(false);
    }

    void Update() {
        consentNo = PlayerPrefs.GetInt("consentNo");

        if (gdprForm.activeInHierarchy) {
            if (Input.GetKeyDown(KeyCode.Escape)){
                gdprForm.SetActive(false);
            }
        }
    }

    public void OpenForm() {
        gdprForm.SetActive(true);
    }

    public void Personalized() {
        consentNo = 0;
        PlayerPrefs.SetInt("consentNo", consentNo);

        gdprForm.SetActive(false);
    }

    public void NonPersonalized() {
        consentNo = 1;
        PlayerPrefs.SetInt("consentNo", consentNo);

        gdprForm.SetActive(false);
    }

    /// <summary>
    /// Opens the Google privacy policy page.
    /// </summary>
    public void GooglePrivacy() {
        Application.OpenURL("https://policies.google.com/privacy?hl=en");
    }
}

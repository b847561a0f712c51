/*
 * Repeats the flow in IntAd but watches DodgeController.isDead and ends in the GameOver3 scene.
 * After death, the scene loads in 2 seconds, or after an interstitial closes when the ad-free
 * purchase is absent and five or more deaths are stored. A new interstitial is requested in Start
 * and after each close.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class IntAd3 : MonoBehaviour
{
    /// <summary>
    /// One-shot latch so the death branch runs on a single frame even though isDead stays true.
    /// </summary>
    private bool canShowAd;
    private InterstitialAd reklamObjesi;
    private AdRequest reklamIstegi;

    // Start is called before the first frame update
    void Start()
    {
        canShowAd = true;

        MobileAds.Initialize("YOUR_ADMOB_APP_ID");

        YeniReklamAl(null, null);
    }

    // Update is called once per frame
    void Update()
    {
        if (DodgeController.isDead && canShowAd)
        {
            if (IAPVersionNo.LoadVersion() != 1)
            {
                if (PlayerPrefs.GetInt("deathCounter") >= 5)
                {
                    // Waits for the ad to finish loading, then one more second, before showing it.
                    StartCoroutine(ReklamiGoster());

                    // Resets the shared static on PlayerController and saves it, so every mode
                    // starts counting deaths from zero again.
                    PlayerController.deathCounter = 0;
                    PlayerPrefs.SetInt("deathCounter", PlayerController.deathCounter);

                    if (reklamObjesi.IsLoaded())
                    {
                        // Only the current object gets this handler. YeniReklamAl replaces it
                        // after closing.
                        reklamObjesi.OnAdClosed += LoadScene;
                    }
                    else
                    {
                        // Ad not loaded yet: the scene loads after 2 seconds regardless.
                        StartCoroutine("GameOver");
                    }
                }
                else
                {
                    StartCoroutine("GameOver");
                }
            }
            else
            {
                StartCoroutine("GameOver");
            }            
            canShowAd = false;
        }
    }

    IEnumerator ReklamiGoster()
    {
        // Polls each frame with no time limit.
        while (!reklamObjesi.IsLoaded())
        {
            yield return null;
        }

        yield return new WaitForSeconds(1f);

        reklamObjesi.Show();
    }

    public void YeniReklamAl(object sender, System.EventArgs args)
    {
        if (reklamObjesi != null)
        {
            reklamObjesi.Destroy();
        }

        reklamObjesi = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID_3");

        // Closing any ad triggers loading the next one, after the previous object is destroyed
        // above.
        reklamObjesi.OnAdClosed += YeniReklamAl;

        if (PlayerPrefs.GetInt("consentNo") == 0)
        {
            reklamIstegi = new AdRequest.Builder().Build();
        }
        else
        {
            // A nonzero consentNo adds npa=1 for non-personalized ads. A missing key reads as 0
            // and gives a plain request.
            reklamIstegi = new AdRequest.Builder().AddExtra("npa", "1").Build();
        }

        reklamObjesi.LoadAd(reklamIstegi);
    }

    private void LoadScene(object sender, System.EventArgs args)
    {
        StartCoroutine("GameOver");
    }

    IEnumerator GameOver()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene("GameOver3");
    }
}

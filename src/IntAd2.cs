/*
 * Repeats the flow in IntAd but watches TapController.isDead and ends in the GameOver2 scene. Once
 * death is seen, the scene loads after 2 seconds. Players without the ad-free purchase and with
 * five or more stored deaths see an interstitial first, and the scene loads when it closes. Each
 * closed ad replaces the interstitial with a newly loaded one.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class IntAd2 : MonoBehaviour
{
    /// <summary>
    /// One-shot latch so the death branch runs on a single frame while isDead stays true.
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
        if (TapController.isDead && canShowAd)
        {
            if (IAPVersionNo.LoadVersion() != 1)
            {
                if (PlayerPrefs.GetInt("deathCounter") >= 5)
                {
                    // Shows the ad once it is loaded plus one second, while the code below picks
                    // how the scene change is triggered.
                    StartCoroutine(ReklamiGoster());

                    // The counter is the static on PlayerController, the same one TapController
                    // increments, so resetting it here restarts the count for every mode.
                    PlayerController.deathCounter = 0;
                    PlayerPrefs.SetInt("deathCounter", PlayerController.deathCounter);

                    if (reklamObjesi.IsLoaded())
                    {
                        // Attached to the current object only. After closing, YeniReklamAl swaps
                        // in a new object without this handler.
                        reklamObjesi.OnAdClosed += LoadScene;
                    }
                    else
                    {
                        // Ad not ready yet: the scene loads after 2 seconds, and the coroutine may
                        // still show the ad once it finishes loading.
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

        reklamObjesi = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID_2");

        // Each closed ad triggers the next load, after the old object is destroyed above.
        reklamObjesi.OnAdClosed += YeniReklamAl;

        if (PlayerPrefs.GetInt("consentNo") == 0)
        {
            reklamIstegi = new AdRequest.Builder().Build();
        }
        else
        {
            // Nonzero consentNo adds npa=1 to request non-personalized ads. A missing key reads as
            // 0.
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
        SceneManager.LoadScene("GameOver2");
    }
}

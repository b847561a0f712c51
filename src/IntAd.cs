/*
 * Runs the game-over flow for the mode whose death flag is PlayerController.isDead. Once death is
 * seen, it either loads the GameOver scene after 2 seconds or, for players without the ad-free
 * purchase and with five or more stored deaths, shows an interstitial first and loads the scene
 * when it closes. An interstitial is requested in Start and again each time one closes.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class IntAd : MonoBehaviour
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
        if (PlayerController.isDead && canShowAd)
        {
            if (IAPVersionNo.LoadVersion() != 1)
            {
                // A missing "deathCounter" key reads as 0, so no ad is shown until five deaths
                // have been stored.
                if (PlayerPrefs.GetInt("deathCounter") >= 5)
                {
                    // The coroutine runs alongside the branch below and shows the ad only once it
                    // is loaded plus one second.
                    StartCoroutine(ReklamiGoster());

                    PlayerController.deathCounter = 0;
                    PlayerPrefs.SetInt("deathCounter", PlayerController.deathCounter);

                    if (reklamObjesi.IsLoaded())
                    {
                        // The handler goes on the current object only. YeniReklamAl replaces that
                        // object after closing, so the next ad does not inherit it.
                        reklamObjesi.OnAdClosed += LoadScene;
                    }
                    else
                    {
                        // Started by name, so the string must match the coroutine's method name.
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
        // Polls once per frame with no time limit.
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

        reklamObjesi = new InterstitialAd("YOUR_INTERSTITIAL_AD_UNIT_ID_1");

        // Every closed ad triggers a fresh load. Destroy above releases the previous object before
        // it is replaced.
        reklamObjesi.OnAdClosed += YeniReklamAl;

        if (PlayerPrefs.GetInt("consentNo") == 0)
        { 
            reklamIstegi = new AdRequest.Builder().Build();
        }
        else
        {
            // The npa extra asks for non-personalized ads when consentNo is nonzero. A missing key
            // reads as 0 and gives a plain request.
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
        SceneManager.LoadScene("GameOver");
    }
}

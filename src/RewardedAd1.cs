/*
 * Loads a rewarded video through the shared RewardBasedVideoAd singleton and shows the ad button
 * only while a video is loaded. On reward, it adds the reward amount to the saved star balance and
 * increments a Play Games achievement. Closing an ad requests the next one. Because the singleton
 * outlives the scene, the static subscribed field tracks which instance holds the event handlers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using GoogleMobileAds.Api;

public class RewardedAd1 : MonoBehaviour
{
    [SerializeField] private GameObject adButton;
    [SerializeField] private GameObject player;
    private PlayerController playerController;
    [SerializeField] private AudioClip clickSound;

    private AdRequest reklamIstegi;
    /// <summary>
    /// Static, so it still names the instance from an earlier scene load after that load is gone.
    /// </summary>
    private static RewardedAd1 subscribed;

    // Start is called before the first frame update
    void Start()
    {
        playerController = player.GetComponent<PlayerController>();
        MobileAds.Initialize("YOUR_ADMOB_APP_ID");

        YeniReklamAl(null, null);

        RewardBasedVideoAd reklamObjesi = RewardBasedVideoAd.Instance;

        // Unsubscribing the handlers of the instance that subscribed before (an earlier load of the
        // scene) stops them piling up on the shared singleton each time the scene loads.
        RewardedAd1 previous = subscribed ?? this;
        // On the first load subscribed is null, so previous is this and the removals below remove
        // nothing.
        subscribed = this;
        reklamObjesi.OnAdClosed -= previous.YeniReklamAl;
        reklamObjesi.OnAdClosed += YeniReklamAl;

        reklamObjesi.OnAdRewarded -= previous.OyuncuyuOdullendir;
        reklamObjesi.OnAdRewarded += OyuncuyuOdullendir;
    }

    // Update is called once per frame
    void Update()
    {
        // Polled each frame, so the button follows IsLoaded as it changes.
        adButton.SetActive(RewardBasedVideoAd.Instance.IsLoaded());
    }

    public void YeniReklamAl(object sender, System.EventArgs args)
    {
        RewardBasedVideoAd reklamObjesi = RewardBasedVideoAd.Instance;

        if (PlayerPrefs.GetInt("consentNo") == 0)
        {
            reklamIstegi = new AdRequest.Builder().Build();
        }
        else
        {
            // npa=1 requests non-personalized ads when consentNo is nonzero. A missing key reads
            // as 0.
            reklamIstegi = new AdRequest.Builder().AddExtra("npa", "1").Build();
        }
        reklamObjesi.LoadAd(reklamIstegi, "YOUR_REWARDED_AD_UNIT_ID");
    }

    private void OyuncuyuOdullendir(object sender, Reward reward)
    {
        // The stored balance is the base. For example, a stored 40 plus a reward Amount of 10
        // gives 50, and the cast drops any fraction of Amount.
        int bakiye = ShopData.LoadBalance();
        
        int yeniBakiye = bakiye + (int)reward.Amount;

        // Set first because SaveBalance takes the controller rather than a number.
        playerController.starBalance = yeniBakiye;

        ShopData.SaveBalance(playerController);

        if (Social.localUser.authenticated)
        {
            GooglePlayGames.PlayGamesPlatform.Instance.IncrementAchievement(GPGSIds.achievement_the_viewer, 1, success => { });
        }
    }

    public void VideoAdButton()
    {
        GetComponent<AudioSource>().PlayOneShot(clickSound);
        // No loaded check here. The button is active only while Update sees a loaded video.
        RewardBasedVideoAd.Instance.Show();
    }

}

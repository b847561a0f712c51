/*
 * Drives the Entry scene and its menus through the host, clicking buttons by object name and
 * pressing keys. Each test runs "wait 0.2" first so that the Loading scene can hand over to Entry.
 * The checks read widget state, the active scene, PlayerPrefs, AudioListener.volume and the
 * console log that HostTest captures. The tests rely on HostTest's constructor having reset the
 * saves, signed out and started the game.
 */
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The start and the menus of the Entry scene.
public class MenuTests : HostTest
{
    [Fact]
    public void StartSignsInAndReachesEntryWithTheBarFilled()
    {
        Slider slider = Find<Slider>("Slider");
        Assert.Equal("Loading", Scene);

        // The slider is taken while Loading is still shown, so after Entry replaces that scene the
        // check reads the bar as it was left.
        Run("wait 0.2");

        Assert.Equal("Entry", Scene);
        Assert.Equal(1f, slider.value);
        // HostTest signs out before the start, so being signed in here shows that the start itself
        // signed in.
        Assert.True(Social.localUser.authenticated);

        // A start while already signed in loads Entry too.
        Host.Game.Start();
        Run("wait 0.2");
        Assert.Equal("Entry", Scene);
    }

    [Fact]
    public void ArrowsCycleTheModesAndPlayLoadsTheOneShown()
    {
        // Two Right clicks from the first mode reach DODGE MODE, which disables Right as the last
        // mode; one Left then gives TAP MODE.
        Run("wait 0.2", "click Right", "click Right");
        Assert.Equal("DODGE MODE", Find<Text>("Mode").text);
        Assert.False(Find<Button>("Right").interactable);

        Run("click Left");
        Assert.Equal("TAP MODE", Find<Text>("Mode").text);
        Assert.True(Find<Button>("Left").interactable);

        Run("click Play");
        // Play loads the mode that is shown, so with TAP MODE shown the scene is "2".
        Assert.Equal("2", Scene);

        Load("Entry");
        Run("click Shop");
        Assert.Equal("Shop", Scene);
    }

    [Fact]
    public void OptionsBarSlidesAndSwitchesSoundAndVibration()
    {
        // The options bar slides in over time: 0.1 s after the click Sound is not yet usable, and
        // after another 0.5 s it is.
        Run("wait 0.2", "click Options", "wait 0.1");
        Assert.False(Find<Button>("Sound").interactable);
        Run("wait 0.5");
        Assert.True(Find<Button>("Sound").interactable);

        Run("click Sound");
        // Each click on Sound flips the volume between 0 and 1, and each click on Vibrate flips
        // vibrateNo between 1 and 0.
        Assert.Equal(0f, AudioListener.volume);
        Run("click Sound");
        Assert.Equal(1f, AudioListener.volume);
        Run("click Vibrate");
        Assert.Equal(1, PlayerPrefs.GetInt("vibrateNo"));
        Run("click Vibrate");
        Assert.Equal(0, PlayerPrefs.GetInt("vibrateNo"));
        Run("click RateUs");
        Assert.Contains("Open URL: market://details?id=com.GarraTia.Slingshot", log.ToString());

        // A second click on Options slides the bar back out, and 0.6 s later its buttons are
        // disabled again.
        Run("click Options", "wait 0.6");
        Assert.False(Find<Button>("Sound").interactable);
    }

    [Fact]
    public void ConsentFormStoresTheChoiceAndEscapeStoresNothing()
    {
        Run("wait 0.2", "click Options", "wait 0.6", "click GDPR");
        Assert.NotNull(GameObject.Find("GDPRForm"));

        Run("click Personalized");
        // Personalized stores consentNo 0 and NonPersonalized stores 1, and either choice closes
        // the form.
        Assert.Equal(0, PlayerPrefs.GetInt("consentNo"));
        Assert.Null(GameObject.Find("GDPRForm"));

        Run("click GDPR", "click NonPersonalized");
        Assert.Equal(1, PlayerPrefs.GetInt("consentNo"));

        Run("click GDPR", "click GooglePrivacy");
        Assert.Contains("Open URL: https://policies.google.com/privacy?hl=en", log.ToString());

        // Escape closes the form that GooglePrivacy left open, and consentNo keeps the 1 stored by
        // the earlier NonPersonalized choice.
        Run("key Escape");
        Assert.Null(GameObject.Find("GDPRForm"));
        Assert.Equal(1, PlayerPrefs.GetInt("consentNo"));
    }

    [Fact]
    public void PlayGamesButtonsSignInFirstThenShowTheScreens()
    {
        Run("wait 0.2");
        // Signing out after the start makes the first button click do the sign-in only.
        PlayGamesPlatform.Instance.SignOut();

        Run("click ShowAchievements");
        Assert.True(Social.localUser.authenticated);
        // That first click signs in but shows no achievements screen; only the clicks made once
        // signed in log the screens.
        Assert.DoesNotContain("Play Games achievements", log.ToString());

        Run("click ShowAchievements", "click ShowSlingLeaderboard");
        Assert.Contains("Play Games achievements", log.ToString());
        Assert.Contains("Play Games leaderboard YOUR_LEADERBOARD_SLING_MODE_ID", log.ToString());
    }
}

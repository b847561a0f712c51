/*
 * Starts Google Play Games with a default configuration and debug logging, tries to sign the
 * player in, then loads the Entry scene asynchronously while filling a progress slider. The scene
 * loads whether sign-in succeeds or fails.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class LoadingScreen : MonoBehaviour {
    [SerializeField]
    private Slider slider;

    void Start() {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();

        PlayGamesPlatform.DebugLogEnabled = true;

        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.Activate();

        SignIn();
    }

    void SignIn() {
        if (!PlayGamesPlatform.Instance.localUser.authenticated) {
            PlayGamesPlatform.Instance.Authenticate((bool success) => {
                // The string must match the coroutine method name exactly, or nothing loads.
                StartCoroutine("LoadAsync");
            });
        } else {
            StartCoroutine("LoadAsync");
        }
    }

    void Update() {
    }

    IEnumerator LoadAsync() {
        AsyncOperation operation = SceneManager.LoadSceneAsync("Entry");

        while (!operation.isDone) {
            // Unity reports load progress only up to 0.9 before activation, so dividing rescales
            // it: 0.45 becomes 0.5 on the slider.
            float progress = Mathf.Clamp01(operation.progress / .9f);
            slider.value = progress;

            yield return null;
        }
    }
}

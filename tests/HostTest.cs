using GooglePlayGames;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>Each test starts the game afresh through the host: a new save folder, no PlayerPrefs, signed out, the log captured.</summary>
public abstract class HostTest : IDisposable
{
    readonly TextWriter console = Console.Out;
    protected readonly StringWriter log = new StringWriter();

    protected HostTest()
    {
        Environment.SetEnvironmentVariable("UNITY_PERSISTENT_DATA_PATH", Path.Combine(Path.GetTempPath(), "game-tests", Guid.NewGuid().ToString()));
        PlayerPrefs.DeleteAll();
        PlayerController.deathCounter = 0; // as in a new process: tap and dodge count on from it
        PlayGamesPlatform.Instance.SignOut();
        AudioListener.volume = 1f;
        Console.SetOut(log);
        Game.Start();
    }

    public void Dispose() => Console.SetOut(console);

    protected static void Run(params string[] commands)
    {
        foreach (string command in commands)
            Game.Run(command);
    }

    /// <summary>Loads a scene as another scene's button would.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Run("wait 0.03");
    }

    protected static void SaveBalance(int stars)
    {
        PlayerController wallet = GameObject.Prefab("Wallet").AddComponent<PlayerController>();
        wallet.starBalance = stars;
        ShopData.SaveBalance(wallet);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static T Find<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    protected static Vector3 Position(string name) => GameObject.Find(name).transform.position;

    /// <summary>Drags the object from where it is by (dx, dy) and lets go.</summary>
    protected static void Drag(string name, float dx, float dy)
    {
        Vector3 p = Position(name);
        Run(FormattableString.Invariant($"press {p.x} {p.y}"), FormattableString.Invariant($"move {p.x + dx} {p.y + dy}"), "release");
    }
}

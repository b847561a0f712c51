using System;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace Host
{
    /// <summary>The Unity player's part: builds each scene as it loads, runs frames of 1/60 s and feeds the commands' input.</summary>
    public static class Game
    {
        public const float Step = 1f / 60f;
        static bool loaded;

        static void Loaded(Scene scene)
        {
            loaded = true;
            Scenes.Build(scene);
        }

        /// <summary>Starts the game at the "Loading" scene.</summary>
        public static void Start()
        {
            SceneManager.sceneLoaded -= Loaded;
            SceneManager.sceneLoaded += Loaded;
            Time.timeScale = 1f;
            SceneManager.LoadScene("Loading");
            Engine.Frame(Step);
        }

        /// <summary>Runs one command: click NAME, key KEY, tap, press X Y, move X Y, release, wait SECONDS.</summary>
        public static void Run(string line)
        {
            string[] word = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (word.Length == 0)
                return;
            switch (word[0])
            {
                case "click":
                    Button button = GameObject.Find(word[1])?.GetComponent<Button>();
                    if (button != null && button.interactable)
                        button.onClick.Invoke();
                    else
                        Console.WriteLine($"({word[1]} is not a button that can be clicked now)");
                    break;
                case "key":
                    Input.PressKey(Enum.Parse<KeyCode>(word[1]));
                    break;
                case "tap":
                    Input.mouseHeld = true;
                    Engine.Frame(Step);
                    Input.mouseHeld = false;
                    break;
                case "press":
                case "move":
                    Input.mouseHeld = true;
                    Vector3 point = new Vector3(Number(word[1]), Number(word[2]));
                    if (Camera.main != null)
                        Input.mousePosition = Camera.main.WorldToScreenPoint(point);
                    break;
                case "release":
                    Input.mouseHeld = false;
                    break;
                case "wait":
                    for (int i = (int)Math.Round(Number(word[1]) / Step); i > 1; i--)
                        Engine.Frame(Step);
                    break;
                default:
                    Console.WriteLine("(commands: click NAME, key KEY, tap, press X Y, move X Y, release, wait SECONDS)");
                    return;
            }
            loaded = false;
            Engine.Frame(Step);
            // A scene that has just loaded runs its first frame before it shows.
            if (loaded)
                Engine.Frame(Step);
        }

        static float Number(string s) => float.Parse(s, CultureInfo.InvariantCulture);

        /// <summary>The scene's name and the texts that it shows.</summary>
        public static string Shown() =>
            SceneManager.GetActiveScene().name + " | " + string.Join(" | ", UnityEngine.Object.FindObjectsOfType<Text>()
                .Where(t => t.enabled && t.text.Trim() != "").Select(t => t.name + ": " + t.text));
    }
}

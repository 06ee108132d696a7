// The example host does Unity's part: it builds each scene's objects in code and sends the
// player's clicks, keys and button presses.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    /// <summary>
    /// Scene build indices follow list order: Menu is 0 and each GameMode follows in enum value
    /// order, so the mode at enum position k gets index k + 1. The tests expect SmokingMode at 3
    /// and ComputerMode at 5.
    /// </summary>
    public static void Load()
    {
        Engine.scenes = new() { ("Menu", Menu) };
        foreach (var mode in Enum.GetNames<GameModeManager.GameMode>())
            Engine.scenes.Add((mode, ModeScene));
        // LoadScene only records the index. Run(0) advances no time but lets the pending load take
        // effect, so the Menu exists before Load returns, as the tests rely on.
        SceneManager.LoadScene(0);
        Engine.Run(0);
    }

    static void Menu()
    {
        var managers = new GameObject("Managers");
        managers.AddComponent<GameModeManager>();
        managers.AddComponent<LevelManager>();
        managers.AddComponent<PlayerPrefsData>();
        managers.AddComponent<Player>();
        managers.AddComponent<StoreSystem>();
        managers.AddComponent<QuitGame>();
        // Each object is named after its mode so click commands and GameObject.Find can reach it
        // by that name, and its private gameMode field is set as Unity would from the scene.
        foreach (var mode in Enum.GetValues<GameModeManager.GameMode>())
            Serialize(new GameObject(mode.ToString()).AddComponent<GameModeObject>(), "gameMode", mode);
        var speaker = new GameObject("Speaker");
        speaker.AddComponent<AudioSource>();
        var speakerScript = speaker.AddComponent<Speaker>();
        // The names must match the private fields exactly: GetField gives null for any other name,
        // and SetValue then throws.
        Serialize(speakerScript, "speakerObject", new GameObject("SpeakerModel"));
        Serialize(speakerScript, "lightObject", new GameObject("Light"));
        new GameObject("Rooki").AddComponent<Rooki>().transform.position = new Vector3(2, 1, 0);
    }

    /// <summary>
    /// Shared by every mode scene; it adds no GameModeManager, so which words appear depends on the
    /// mode set before the load.
    /// </summary>
    static void ModeScene()
    {
        var wordPrefab = new GameObject("Word");
        wordPrefab.AddComponent<WordDisplay>().text = wordPrefab.AddComponent<Text>();
        // Kept inactive so the template itself is not listed by Print, which shows active objects
        // only.
        wordPrefab.SetActive(false);
        var managers = new GameObject("Managers");
        managers.AddComponent<LevelManager>();
        managers.AddComponent<Player>();
        var wordSpawner = managers.AddComponent<WordSpawner>();
        wordSpawner.wordPrefab = wordPrefab;
        wordSpawner.wordCanvas = new GameObject("Canvas").transform;
        var wordManager = managers.AddComponent<WordManager>();
        wordManager.wordSpawner = wordSpawner;
        managers.AddComponent<WordInput>().wordManager = wordManager;
        var wordTimer = managers.AddComponent<WordTimer>();
        wordTimer.wordManager = wordManager;
        // Seconds between words: one word appears right after the load and the next 5 s later, as
        // the tests check.
        wordTimer.wordDelay = 5;
    }

    // Sets a private [SerializeField] field, as Unity's loader does.
    static void Serialize(object script, string field, object value) =>
        script.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(script, value);

    // Calls a public method of one of the object's scripts, as a UI button does; a string overload first.
    static void Press(string objectName, string methodName, string[] arguments)
    {
        // Gathers every public method, inherited ones included, of each script on the named object
        // with the given name and argument count. OrderBy sorts false before true and keeps ties
        // in order, so all-string methods win; for example, press Managers SetGameMode SmokingMode
        // takes the string overload. First throws when nothing matches, and Main reports it.
        var (script, method) = GameObject.Find(objectName).GetComponents<MonoBehaviour>()
            .SelectMany(s => s.GetType().GetMethods().Select(m => (s, m)))
            .Where(p => p.m.Name == methodName && p.m.GetParameters().Length == arguments.Length)
            .OrderBy(p => p.m.GetParameters().Any(parameter => parameter.ParameterType != typeof(string))).First();
        var types = method.GetParameters().Select(parameter => parameter.ParameterType).ToArray();
        // Arguments are converted with invariant culture, so decimals take a dot whatever the
        // system culture.
        method.Invoke(script, arguments.Select((a, i) => Convert.ChangeType(a, types[i], CultureInfo.InvariantCulture)).ToArray());
    }

    static void Print()
    {
        Console.WriteLine($"scene {SceneManager.GetActiveScene().name}, mode {GameModeManager.Instance.gameMode}, Vitutus {Player.Instance.Vitutus}, " +
            $"money {PlayerPrefsData.Money}, cigarettes {PlayerPrefsData.Cigarettes}");
        foreach (var o in Engine.objects.Where(o => o.activeSelf))
            Console.WriteLine($"  {o.name} at {o.transform.position}{(o.GetComponent<Text>() is Text t ? $" text \"{t.text}\"" : "")}" +
                $"{(o.GetComponent<AudioSource>() is AudioSource a ? (a.isPlaying ? " playing" : " paused") : "")}");
    }

    public static void Main()
    {
        var quit = false;
        // Quitting only sets a flag, which the loop checks before reading the next line, so the
        // command that quits still finishes and is printed.
        Application.quitting += () => quit = true;
        Load();
        Print();
        for (string line; !quit && (line = Console.ReadLine()) != null;)
        {
            // An empty line leaves no words, so words[0] throws and the catch prints the usage; a
            // missing argument ends the same way.
            var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            try
            {
                if (words[0] == "click")
                    GameObject.Find(words[1]).SendMessage("OnMouseDown");
                else if (words[0] == "press")
                    Press(words[1], words[2], words[3..]);
                else if (words[0] == "type")
                {
                    // Scripts read typed letters during a frame, so 0.1 s is run right after
                    // setting them.
                    Input.inputString = words[1];
                    Engine.Run(0.1f);
                }
                else if (words[0] == "wait")
                    Engine.Run(float.Parse(words[1], CultureInfo.InvariantCulture));
                else
                    throw new FormatException("Unknown command.");
                Print();
            }
            catch (Exception e)
            {
                // GetBaseException unwraps the TargetInvocationException from method.Invoke, so
                // the script's own message is shown.
                Console.Error.WriteLine($"{e.GetBaseException().Message} (commands: click OBJECT, press OBJECT METHOD [ARGUMENT], type LETTERS, wait SECONDS)");
            }
        }
    }
}

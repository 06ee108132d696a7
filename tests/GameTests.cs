/*
 * Drives the game's scripts the way the example host does and checks their timings and results.
 * The constructor reruns Program.Load, so every test starts in a freshly built Menu scene. Tests
 * move time on with Engine.Run, click with SendMessage("OnMouseDown") and type by setting
 * Input.inputString and running 0.1 s. Timed rules are checked just before and at their threshold.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static GameModeManager;

// The engine is shared, so all tests stand in this one class and run one at a time.
public class GameTests
{
    public GameTests() => Program.Load();

    static T Script<T>(string objectName) => GameObject.Find(objectName).GetComponent<T>();

    [Fact]
    public void SetGameModeTakesExactNamesOnly()
    {
        var manager = Script<GameModeManager>("Managers");
        manager.SetGameMode("SmokingMode");
        Assert.Equal(GameMode.SmokingMode, manager.gameMode);
        // A wrongly cased name doesn't keep SmokingMode; it falls back to MainMode.
        manager.SetGameMode("computermode");
        Assert.Equal(GameMode.MainMode, manager.gameMode);
        manager.SetGameMode("ComputerMode");
        // The cast selects the string overload; null also falls back to MainMode, even right after
        // a valid ComputerMode.
        manager.SetGameMode((string)null);
        Assert.Equal(GameMode.MainMode, manager.gameMode);
    }

    [Fact]
    public void EachModeGetsWordsOfItsOwnList()
    {
        // With the mode Load leaves, the expected word is "Forest".
        Assert.Equal("Forest", WordGenerator.GetRandomWord());
        var lists = new[]
        {
            (GameMode.EnergyDrinkMode, WordGenerator._energyDrinkWordList),
            (GameMode.SmokingMode, WordGenerator._smokingWordList),
            (GameMode.LightHeadMode, WordGenerator._lightHeadWordList),
            (GameMode.ComputerMode, WordGenerator._computerWordList),
        };
        foreach (var (mode, list) in lists)
        {
            Instance.SetGameMode(mode);
            for (var i = 0; i < 20; i++)
                Assert.Contains(WordGenerator.GetRandomWord(), list);
        }
    }

    [Fact]
    public void VitutusFallsEveryThreeSecondsWhilePositive()
    {
        Player.Instance.Vitutus = 9;
        // Nothing changes before the 3 s mark; at 3 s the value falls by 6, from 9 to 3.
        Engine.Run(2.9f);
        Assert.Equal(9, Player.Instance.Vitutus);
        Engine.Run(0.1f);
        Assert.Equal(3, Player.Instance.Vitutus);
        // At 6 s the still positive 3 falls to -3; at 9 s and 12 s it is no longer positive and
        // stays.
        Engine.Run(6);
        Assert.Equal(-3, Player.Instance.Vitutus);
        Engine.Run(3);
        Assert.Equal(-3, Player.Instance.Vitutus);
    }

    [Fact]
    public void StoreSellsOnlyWhatTheMoneyCovers()
    {
        var store = Script<StoreSystem>("Managers");
        PlayerPrefsData.Money = 7;
        PlayerPrefsData.Cigarettes = 0;
        store.BuyCigarettes(4);
        Assert.Equal((1f, 4), (PlayerPrefsData.Money, PlayerPrefsData.Cigarettes));
        // Four cigarettes took 6 of the 7. The 1 left covers neither one more cigarette nor two
        // ButGForce, so all three values stay as they were.
        store.BuyCigarettes(1);
        store.ButGForce(2);
        Assert.Equal((1f, 4, 0f), (PlayerPrefsData.Money, PlayerPrefsData.Cigarettes, Player.Instance.Vitutus));
        // One ButGForce uses up the last 1 and raises Vitutus from 0 to 1.
        store.ButGForce(1);
        Assert.Equal((0f, 1f), (PlayerPrefsData.Money, Player.Instance.Vitutus));
    }

    [Fact]
    public void QuitGameQuitsAfterAShortWait()
    {
        var quit = false;
        Action onQuit = () => quit = true;
        Application.quitting += onQuit;
        Script<QuitGame>("Managers").StartQuitting();
        Engine.Run(0.2f);
        Assert.False(quit);
        Engine.Run(0.1f);
        // The handler comes off the shared Application.quitting event so it does not outlive this
        // test.
        Application.quitting -= onQuit;
        Assert.True(quit);
    }

    [Fact]
    public void ClickedRookiGoesToTheOriginUntilTheSceneLoadsAgain()
    {
        GameObject.Find("Rooki").SendMessage("OnMouseDown");
        Assert.Equal(new Vector3(0, 0, 0), GameObject.Find("Rooki").transform.position);
        // The reload reruns Program.Menu, which makes a new Rooki at (2, 1, 0). The 0.1 s run lets
        // the load, which waits for the end of a frame, take effect.
        Script<LevelManager>("Managers").LoadActiveScene();
        Engine.Run(0.1f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Assert.Equal(new Vector3(2, 1, 0), GameObject.Find("Rooki").transform.position);
    }

    [Theory]
    [InlineData(GameMode.SmokingMode, 3)]
    [InlineData(GameMode.ComputerMode, 5)]
    public void ClickedModeObjectLoadsItsSceneAfterASecond(GameMode mode, int buildIndex)
    {
        GameObject.Find(mode.ToString()).SendMessage("OnMouseDown");
        Engine.Run(0.8f);
        Assert.Equal("Menu", SceneManager.GetActiveScene().name);
        Engine.Run(0.2f);
        Assert.Equal(buildIndex, SceneManager.GetActiveScene().buildIndex);
        Assert.Equal(mode, Instance.gameMode);
    }

    [Fact]
    public void ClickedSpeakerTogglesMusicAndLights()
    {
        var (speaker, model, light) = (GameObject.Find("Speaker"), GameObject.Find("SpeakerModel"), GameObject.Find("Light"));
        speaker.SendMessage("OnMouseDown");
        // The first click turns music, model and light off, so all three start on.
        Assert.Equal((false, false, false), (speaker.GetComponent<AudioSource>().isPlaying, model.activeSelf, light.activeSelf));
        speaker.SendMessage("OnMouseDown");
        Assert.Equal((true, true, true), (speaker.GetComponent<AudioSource>().isPlaying, model.activeSelf, light.activeSelf));
    }

    static WordManager StartMode(GameMode mode)
    {
        GameObject.Find(mode.ToString()).SendMessage("OnMouseDown");
        // One second covers the delayed scene load; the returned WordManager is the new scene's.
        Engine.Run(1);
        return Script<WordManager>("Managers");
    }

    [Fact]
    public void WordsComeAtOnceThenEveryWordDelay()
    {
        var words = StartMode(GameMode.SmokingMode).words;
        Assert.Contains(Assert.Single(words).word, WordGenerator._smokingWordList);
        Engine.Run(4.9f);
        Assert.Single(words);
        Engine.Run(0.1f);
        Assert.Equal(2, words.Count);
    }

    [Fact]
    public void TypingTheOldestWordTakesItAway()
    {
        var words = StartMode(GameMode.MainMode).words;
        Engine.Run(5);
        var (oldest, next) = (words[0], words[1]);
        Input.inputString = "x";
        Engine.Run(0.1f);
        Assert.Equal("Forest", oldest.word);
        // Typing the whole oldest word removes it from the list at once, leaving only the next.
        // Its display object is still there, and gone 0.2 s later.
        Input.inputString = "Forest";
        Engine.Run(0.1f);
        Assert.Equal(next, Assert.Single(words));
        Assert.Equal(45, Player.Instance.Vitutus);
        Assert.Contains(oldest.display.gameObject, Engine.objects);
        Engine.Run(0.2f);
        Assert.DoesNotContain(oldest.display.gameObject, Engine.objects);
    }

    [Fact]
    public void RemoveLetterMarksOnlyTheNextLetter()
    {
        var display = StartMode(GameMode.MainMode).words[0].display;
        // "level" has an l at both ends, but only the first becomes "*". The next letter to type
        // is then 'e', and the Text shows the same string.
        display.SetWord("level");
        display.RemoveLetter();
        Assert.Equal(("*evel", 'e', "*evel"), (display._currentWord.word, display._currentWord.GetNextLetter(), display.text.text));
    }
}

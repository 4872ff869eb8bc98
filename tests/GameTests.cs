/*
 * Runs the game's scenes on the stub engine under xUnit, using Scenes to build them, press keys,
 * wait and click buttons, then reading results back by object name. Engine, PlayerPrefs and
 * Application's event are static, so tests run one at a time and state carries over: the first
 * frame of each Load still updates the previous test's objects before they are cleared, and stored
 * scores remain. Every timing is counted in 0.02-second frames, Load's second frame included.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]   // the engine's state is static, as Unity's is

public class GameTests
{
    /// <summary>
    /// Make again so a test need not depend on earlier registration; after Step the scene's scripts
    /// have had Awake, Start and one Update.
    /// </summary>
    static void Load(string scene)   // made, started and one frame run
    {
        Scenes.Make();
        SceneManager.LoadScene(scene);
        Scenes.Step();
    }

    static string Scene() => SceneManager.GetActiveScene().name;
    static string TextOf(string name) => GameObject.Find(name).GetComponent<Text>().text;
    static float X(string name) => GameObject.Find(name).transform.position.x;
    static int TypeMove() => GameObject.Find("Doll").GetComponent<Animator>().GetInteger("TypeMove");
    static KeyCode RightAnswer() => TypeMove() == 2 ? KeyCode.LeftArrow : KeyCode.RightArrow;   // the reversed arrows
    static KeyCode WrongAnswer() => TypeMove() == 2 ? KeyCode.RightArrow : KeyCode.LeftArrow;

    /// <summary>
    /// Swaps Console.Out because the stub's Debug.Log writes there, and subscribes only around the
    /// click so the handler does not outlive the call.
    /// </summary>
    static string Quit(string button)   // what the button logs when it quits, else null
    {
        bool quit = false;
        Action onQuit = () => quit = true;
        TextWriter console = Console.Out;
        var log = new StringWriter();
        Console.SetOut(log);
        Application.quitting += onQuit;
        Scenes.Click(button);
        Application.quitting -= onQuit;
        Console.SetOut(console);
        return quit ? log.ToString().Trim() : null;
    }

    [Fact]
    public void MenuButtonsLoadTheirScenesOrQuit()
    {
        Load("StartMenu");
        Scenes.Click("AboutTheGame");
        Assert.Equal("AboutUs", Scene());
        Scenes.Click("BackToMenu");
        Assert.Equal("StartMenu", Scene());
        // Quitting leaves StartMenu loaded, since the stub does not exit.
        Assert.Equal("Quit", Quit("QuitGame"));
        Scenes.Click("PlayGame");
        Assert.Equal("Lv2Intro", Scene());
    }

    [Fact]
    public void IntroSwapsSpritesThenLoadsTheGame()
    {
        Load("Lv2Intro");
        // Load's Update plus these four make five with no sprite; the sixth is expected to show
        // Intro1.
        Scenes.Wait(0.08f);
        Assert.Null(GameObject.Find("Intro").GetComponent<Image>().sprite);
        Scenes.Wait(0.02f);
        Assert.Equal("Intro1", GameObject.Find("Intro").GetComponent<Image>().sprite.name);
        // 146 Updates, 2.92 s, are short of the 3-second delay set in Scenes.Make; ten more pass
        // it.
        Scenes.Wait(2.8f);
        Assert.Equal("Lv2Intro", Scene());
        Scenes.Wait(0.2f);
        Assert.Equal("GamePlay", Scene());
    }

    [Theory]
    [InlineData(true, false, "Intro1")]    // loops back to the first sprite
    [InlineData(false, false, "Intro3")]   // stops at the last
    [InlineData(true, true, null)]         // its object is gone at the end
    public void ImageAnimationLoopsStopsOrDestroys(bool loop, bool destroyOnEnd, string shown)
    {
        Load("Lv2Intro");
        var animation = GameObject.Find("Intro").GetComponent<ImageAnimation>();
        animation.loop = loop;
        animation.destroyOnEnd = destroyOnEnd;
        Scenes.Wait(0.46f);   // to the 24th frame: a 4th swap
        // Find gives null once the object is gone, and ?. carries that null to the assert.
        Assert.Equal(shown, GameObject.Find("Intro")?.GetComponent<Image>().sprite.name);
    }

    [Fact]
    public void RightAnswerScoresAndResetsTheClock()
    {
        Load("GamePlay");
        Assert.Equal("Time left: 5.0", TextOf("Timer"));
        Assert.Equal("Score: 0", TextOf("Score"));
        Assert.Equal("Level: 1", TextOf("Level"));
        KeyCode key = RightAnswer();
        Scenes.Wait(1);
        // 1.02 is 51 frames of 0.02 s: Load's Update and the 50 of Wait(1).
        Assert.Equal(key == KeyCode.RightArrow ? -1.02 : 1.02, X("Doll"), 2);
        Assert.Equal("Time left: 4.0", TextOf("Timer"));
        Scenes.Step(key);
        Assert.Equal("Score: 1", TextOf("Score"));
        Assert.Equal("Time left: 5.0", TextOf("Timer"));
        Scenes.Step(RightAnswer());
        Assert.Equal("Score: 2", TextOf("Score"));
    }

    [Fact]
    public void WrongKeyOrEmptyClockEndsTheRoundWithTheScore()
    {
        Load("GamePlay");
        Scenes.Step(RightAnswer());
        Scenes.Step(WrongAnswer());
        Assert.Equal("GameOver", Scene());
        Assert.Equal(1, PlayerPrefs.GetInt("yourScore"));
        Load("GamePlay");
        // 246 Updates are 4.92 s, inside the 5-second clock; ten more pass it.
        Scenes.Wait(4.9f);
        Assert.Equal("GamePlay", Scene());
        Scenes.Wait(0.2f);
        Assert.Equal("GameOver", Scene());
        // The second round is expected to store 0 over the first round's 1.
        Assert.Equal(0, PlayerPrefs.GetInt("yourScore"));
    }

    [Fact]
    public void LevelShowsThreeOncePastTwelvePoints()
    {
        Load("GamePlay");
        for (int i = 0; i < 12; i++) Scenes.Step(RightAnswer());
        // An extra Step gives two more frames before the text is read.
        Scenes.Step();
        Assert.Equal("Level: 1", TextOf("Level"));
        Scenes.Step(RightAnswer());
        Scenes.Step();
        Assert.Equal("Level: 3", TextOf("Level"));
    }

    [Fact]
    public void GameOverShowsTheScoreThenItsButtons()
    {
        // Stored before Load, so it is in place when the GameOver scripts first run.
        PlayerPrefs.SetInt("yourScore", 7);
        Load("GameOver");
        Assert.Equal("Your score: 7", TextOf("GetScore"));
        // 46 Updates, 0.92 s, are under the 1-second delay; five more make 1.02 s.
        Scenes.Wait(0.9f);
        Assert.Null(GameObject.Find("Console"));
        Scenes.Wait(0.1f);
        Assert.NotNull(GameObject.Find("Console"));
        Assert.Equal("Quit!", Quit("QuitGame"));
        Scenes.Click("PlayAgain");
        Assert.Equal("GamePlay", Scene());
    }

    [Fact]
    public void BackgroundFollowsTheCamera()
    {
        Load("GamePlay");
        GameObject.Find("Main Camera").transform.position = new Vector2(10, 0);
        Scenes.Step();
        Assert.Equal(5, X("Background"), 2);
        Assert.Equal(2, X("Tilemap"), 2);
        Assert.Equal(2, GameObject.Find("Tilemap").GetComponent<Renderer>().material.mainTextureOffset.x, 2);
    }

    [Fact]
    public void DollsWalkTheWayTheyChose()
    {
        Load("StartMenu");
        Scenes.Wait(0.5f);   // before DollAnimated's first new choice, at 1 to 2 seconds
        // 26 Updates of 0.02 s; Abs because either direction passes.
        Assert.Equal(0.52, Math.Abs(X("Doll")), 2);
        Load("Lv2Intro");
        int typeMove = TypeMove();
        Scenes.Wait(1);
        Assert.Equal(typeMove == 1 ? -1.02 : 1.02, X("Doll"), 2);
    }
}

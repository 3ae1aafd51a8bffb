/*
 * Drives the game through Play, which builds a Game on a StringWriter, types each line as one
 * frame and splits what was printed into lines. Index 0 is always the status printed by the
 * constructor for main, and each frame then adds any messages followed by its own status line.
 * Level unlocks and the sound choice live in PlayerPrefs, so tests that need a level unlocked set
 * its key before Play, and every test starts from an empty store.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine stand-in keeps its state in statics, so these tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so clearing here keeps unlocks stored by one test
    /// out of the next.
    /// </summary>
    public GameTests()
    {
        PlayerPrefs.DeleteAll();
    }

    // Starts the game in main, types the lines and returns every line it printed.
    static string[] Play(params string[] lines)
    {
        StringWriter output = new StringWriter();
        Game game = new Game(output);
        foreach (string line in lines)
        {
            game.Frame(line);
        }
        // Lines are split on '\n' and the '\r' is trimmed, so the result is the same whichever
        // newline the platform writes.
        return output.ToString().Split('\n', System.StringSplitOptions.RemoveEmptyEntries).Select(l => l.TrimEnd('\r')).ToArray();
    }

    [Fact]
    public void MusicStaysPausedInEverySceneAfterTheSoundIsTurnedOff()
    {
        // printed[0] is main at start, [1] follows the toggle, [2] is Levels and [3] is scene1, so
        // this checks the pause holds across two scene loads.
        string[] printed = Play("click btnTurnSoundOn", "click newGame", "click level1");
        Assert.Contains("music(playing)", printed[0]);
        Assert.Contains("music(paused)", printed[2]);
        Assert.Contains("music(paused)", printed[3]);
    }

    [Fact]
    public void SoundToggleSwapsTheButtonsAndMainShowsTheStoredChoice()
    {
        // printed[1] already shows the swapped button while the music still reads playing in that
        // frame, and printed[3] is main again after back from Levels.
        string[] printed = Play("click btnTurnSoundOn", "click newGame", "back");
        Assert.Equal("main: menu btnTurnSoundOn newGame more exit music(playing)", printed[0]);
        Assert.Equal("main: menu btnTurnSoundOff newGame more exit music(playing)", printed[1]);
        Assert.Equal("main: menu btnTurnSoundOff newGame more exit music(paused)", printed[3]);
        Assert.Equal(0, PlayerPrefs.GetInt("SoundState", 1));
    }

    [Fact]
    public void NewGameOpensLevels()
    {
        Assert.StartsWith("Levels:", Play("click newGame").Last());
    }

    [Fact]
    public void MoreAsksToOpenTheAddress()
    {
        Assert.Contains("open http://moregames.example", Play("click more"));
    }

    [Theory]
    [InlineData("click exit")]
    [InlineData("back")]
    public void ExitAndBackOnMainQuit(string line)
    {
        Assert.Equal("quit", Play(line).Last());
    }

    [Fact]
    public void LevelsShowsLevelOneAndTheUnlockedLevels()
    {
        // A stored value of 1 under "scene3" is what marks level 3 as unlocked; level 1 is listed
        // without any key.
        PlayerPrefs.SetInt("scene3", 1);
        Assert.Equal("Levels: levels level1 level3 music(playing)", Play("click newGame").Last());
    }

    [Fact]
    public void TappingALevelLoadsItsScene()
    {
        PlayerPrefs.SetInt("scene7", 1);
        Assert.StartsWith("scene7:", Play("click newGame", "click level7").Last());
    }

    [Fact]
    public void BackOnLevelsGoesToMain()
    {
        Assert.StartsWith("main:", Play("click newGame", "back").Last());
    }

    [Fact]
    public void TiltSetsGravityToTenTimesTheAcceleration()
    {
        // 0.5 and -1 become 5 and -10, which shows the factor of ten on each axis.
        Assert.EndsWith("gravity (5, -10)", Play("click newGame", "click level1", "tilt 0.5 -1").Last());
    }

    [Fact]
    public void BothBallsInTheDoorUnlockAndLoadTheNextLevel()
    {
        // printed[3] follows the first ball, so the level is still scene1; printed[4] follows the
        // second, so scene2 has loaded and its key is stored.
        string[] printed = Play("click newGame", "click level1", "enter ball1", "enter ball2");
        Assert.StartsWith("scene1:", printed[3]);
        Assert.StartsWith("scene2:", printed[4]);
        Assert.Equal(1, PlayerPrefs.GetInt("scene2", 0));
    }

    [Fact]
    public void BackInALevelGoesToLevelsWithNothingUnlockedAndTheScreenStaysAwake()
    {
        // The timeout starts at 0, so the assertion only passes if something in the level set it
        // to NeverSleep.
        Screen.sleepTimeout = 0;
        string[] printed = Play("click newGame", "click level1", "enter ball1", "back");
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        Assert.Equal("Levels: levels level1 music(playing)", printed.Last());
    }

    [Fact]
    public void ABallThatLeavesCountsOutAgain()
    {
        // The leave cancels the enter, so after ball2 arrives only one ball is inside and no load
        // happens.
        Assert.StartsWith("scene1:", Play("click newGame", "click level1", "enter ball1", "leave ball1", "enter ball2").Last());
    }

    [Fact]
    public void ALeaveBeforeAnyEnterChangesNothing()
    {
        // The leave before any enter leaves the count as it was, so the two later enters still
        // load scene2.
        Assert.StartsWith("scene2:", Play("click newGame", "click level1", "leave ball1", "enter ball1", "enter ball2").Last());
    }

    [Fact]
    public void AHiddenLevelButtonCannotBeTapped()
    {
        string[] printed = Play("click newGame", "click level2");
        // The message is written before that frame's status line, so it lands at index 2, just
        // after the Levels status.
        Assert.Equal("no button level2 is shown", printed[2]);
        Assert.StartsWith("Levels:", printed.Last());
    }

    [Fact]
    public void PassingTheLastLevelStoresTheCompletedFlagAndGoesBackToLevels()
    {
        // Level 24 has no next scene, so the test expects Levels again with txtLevelsCompleted
        // listed.
        PlayerPrefs.SetInt("scene24", 1);
        string last = Play("click newGame", "click level24", "enter ball1", "enter ball2").Last();
        Assert.StartsWith("Levels:", last);
        Assert.EndsWith("level24 txtLevelsCompleted music(playing)", last);
    }
}

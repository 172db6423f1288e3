/*
 * Drives the game through text commands and checks the status string each command returns. xUnit
 * builds a new instance per test, so the constructor gives each test its own temporary data
 * directory and a freshly started game. Play feeds the command lines in order and keeps only the
 * last status. InBar puts a start-level click in front so that a test begins in the bar. Tests
 * assert on substrings of that status, such as time, camera, pause, per-customer request states,
 * dialogue and guide text, and saved settings.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is static: one test at a time, each from a new start, as example/ starts the game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Initialised once per test instance, so settings saved by one test are never seen by another.
    /// </summary>
    private readonly string dataPath = Directory.CreateTempSubdirectory().FullName;

    public GameTests()
    {
        // Set before Start so that the run started next reads and writes its settings in this
        // directory.
        Application.persistentDataPath = dataPath;
        Example.Start();
    }

    private static string Play(params string[] lines)
    {
        // Stays null when no lines are given; only the status of the final line is returned.
        string status = null;
        foreach (string line in lines)
        {
            status = Example.Play(line);
        }
        return status;
    }

    private static string InBar(params string[] lines)
    {
        // The start-level click runs before the caller's lines, so those lines act inside the bar.
        return Play(new[] { "click HomeMenu StartLevel 1" }.Concat(lines).ToArray());
    }

    [Fact]
    public void HomeMenuStartLoadsTheBarAndExitQuits()
    {
        Assert.StartsWith("BaseGameLevel ", Play("click HomeMenu StartLevel 7"));
        // Restarts to the home menu, because the earlier click already left it for the level.
        Example.Start();
        Assert.Equal("quit", Play("click HomeMenu Exit"));
    }

    [Fact]
    public void EscapePausesAndResumesAndExitQuits()
    {
        string paused = InBar("key Escape");
        // Pausing stops time (time=0), and the second Escape below brings it back to 1.
        Assert.Contains("time=0 camera=0 pause=True chatlog=False", paused);
        Assert.Contains("time=1 camera=0 pause=False chatlog=False", Play("key Escape"));
        Assert.Equal("quit", Play("click QuitGame ExitGame"));
    }

    [Fact]
    public void RestartWhilePausedReloadsTheSceneWithTimeRunning()
    {
        InBar("click Charmander StartRequest 0", "key Escape");
        // Restarting while paused must also unpause, bring the chat log back and reset the started
        // Charmander request to Can_Start.
        string restarted = Play("key R");
        Assert.Contains("time=1 camera=0 pause=False chatlog=True", restarted);
        Assert.Contains("Charmander=Can_Start", restarted);
    }

    [Fact]
    public void SettingsAreSavedAndComeBackAfterAReloadAndANewRun()
    {
        // Default settings as shown on the home menu before anything is changed.
        Assert.EndsWith("resolutions=1280x720|1920x1080|2560x1440 resolution=0 volume=0 fullscreen=1", Play("wait 1"));
        Play("click OptionsMenu SetResolution 2", "click OptionsMenu SetVolume -20", "click OptionsMenu SetFullScreen false");
        const string set = "resolution=2 volume=-20 fullscreen=0";
        // The changed values must survive entering the bar, a restart and, after a quit and a new
        // Start, a fresh run.
        Assert.EndsWith(set, InBar());
        Assert.EndsWith(set, Play("key R"));
        Play("click QuitGame ExitGame");
        Example.Start();
        Assert.EndsWith(set, Play("wait 1"));
    }

    [Fact]
    public void RightSlidesTheCameraOneScreenAndLeftSlidesItBack()
    {
        // After 20 waits the camera sits at 17.5, and 20 more waits leave it there, so the slide
        // stops after one screen.
        Assert.Contains("camera=17.5 ", InBar("axis 1", "wait 20"));
        Assert.Contains("camera=17.5 ", Play("wait 20"));
        Assert.Contains("camera=0 ", Play("axis -1", "wait 20"));
    }

    [Fact]
    public void CameraDoesNotSlideWhilePausedOrWhileDialoguePlays()
    {
        Assert.Contains("camera=0 ", InBar("key Escape", "axis 1", "wait 20"));
        // Resets to the home menu so that InBar can start the level again for the second case.
        Example.Start();
        Assert.Contains("camera=0 ", InBar("click Charmander PlayDialogue", "axis 1", "wait 20"));
    }

    [Fact]
    public void ManualOpensAndClosesAndHidesItsCueButNotDuringDialogue()
    {
        Assert.Contains("InstructionManualCue=True", InBar("enter InstructionManual"));
        string open = Play("click InstructionManual referToInstructionManual");
        Assert.Contains("manual=True", open);
        Assert.Contains("InstructionManualCue=False", open);
        Assert.Contains("manual=False", Play("click InstructionManual referToInstructionManual"));
        // During dialogue, clicking the manual leaves it closed.
        Assert.Contains("manual=False", Play("click Charmander PlayDialogue", "click InstructionManual referToInstructionManual"));
    }

    [Fact]
    public void HoverCueFollowsTheMouseAndIsHeldDuringDialogue()
    {
        Assert.Contains("CharmanderCue=True", InBar("enter Charmander"));
        Assert.Contains("CharmanderCue=False", Play("exit Charmander"));
        Assert.Contains("CharmanderCue=False", Play("click Charmander PlayDialogue", "enter Charmander"));
        // Two Space presses run through both dialogue lines, and the cue returns with no new enter
        // event.
        Assert.Contains("CharmanderCue=True", Play("key Space", "key Space"));
    }

    [Fact]
    public void DialoguePlaysLineByLineAndEnds()
    {
        Assert.Contains("dialogue=\"A red, green and blue layered drink in a tall glass, please.\"", InBar("click Charmander PlayDialogue"));
        Assert.Contains("dialogue=\"Use the drink guide.\"", Play("key Space"));
        Assert.Contains("dialogue=\"\"", Play("key Space"));
    }

    [Fact]
    public void StartingARequestShowsItsOrder()
    {
        Assert.Contains("Charmander=Can_Start Squirtle=Can_Start", InBar());
        string started = Play("click Charmander StartRequest 0");
        Assert.Contains("guide=\"Tall glass: Red, Green, Blue\"", started);
        Assert.Contains("Charmander=In_Progress", started);
    }

    [Fact]
    public void TheRightDrinkFinishesTheRequestAndClearsTheBar()
    {
        // The colours are dragged in the order the guide gives, Red, Green, Blue, so this drink
        // matches.
        string served = InBar("click Charmander StartRequest 0", "drag Red Tall", "drag Green Tall", "drag Blue Tall", "click Tall SubmitDrink");
        Assert.Contains("dialogue=\"Thank you!\" guide=\"\" Tall=None,None,None/0", served);
        Assert.Contains("Charmander=Finished", served);
        Assert.Contains("submit=False", served);
        // Reads the Red object's position directly through Host instead of from the status string.
        Assert.Equal(20, Host.Find("Red").transform.position.x);
        // Index 1 starts a different order once the first one is finished.
        Assert.Contains("guide=\"Short glass: Blue, Blue, Blue\"", Play("click Charmander StartRequest 1"));
    }

    [Theory]
    [InlineData("Red Blue Green", "Tall")]
    [InlineData("Red Green Blue", "Short")]
    [InlineData("Red Green", "Tall")]
    public void AWrongColourGlassOrFillLeavesTheRequestInProgress(string drinks, string glass)
    {
        // Each colour becomes one drag into the given glass, in order. The cases are: wrong layer
        // order, wrong glass type, and only two of three layers.
        string[] lines = drinks.Split(' ').Select(drink => "drag " + drink + " " + glass).ToArray();
        InBar(new[] { "click Charmander StartRequest 0" }.Concat(lines).ToArray());
        string status = Play("click " + glass + " SubmitDrink");
        Assert.Contains("Charmander=In_Progress", status);
        Assert.Contains("submit=True", status);
    }

    [Fact]
    public void AnAllNoneOrderTakesAnyFullGlassOfItsType()
    {
        // Three Reds in a Tall glass leave Squirtle's order open, while a full Short glass of
        // mixed colours finishes it.
        Assert.Contains("Squirtle=In_Progress", InBar("click Squirtle StartRequest 0", "drag Red Tall", "drag Red Tall", "drag Red Tall", "click Tall SubmitDrink"));
        Assert.Contains("Squirtle=Finished", Play("drag Blue Short", "drag Blue Short", "drag Green Short", "click Short SubmitDrink"));
    }
}

/*
 * Drives the debug panel from the main screen and checks that its reset buttons clear the
 * rice-ball count, the tutorial step and the items bought.
 */
using UnityEngine;
using Xunit;

public class DebugTests
{
    [Fact]
    public void PanelResetsTheCount()
    {
        Game.Start();
        Game.ToMainGame(1234);
        Game.Do("click Canvas/DebugButton");
        Assert.True(Game.Exists("Canvas/DebugField"));
        Game.Do("click Canvas/DebugField/ResetCount", "show");
        Assert.Equal("0", Game.Text("Canvas/Counter"));
        // GameObject.Find matches a single name against every registered object, children
        // included, so this checks that no DebugField remains anywhere.
        Assert.False(Game.Exists("DebugField"));
    }

    [Fact]
    public void TutorialResetPlaysTheTutorialAgain()
    {
        Game.Start();
        Game.ToMainGame(0);
        Game.Do("click Canvas/DebugButton", "click Canvas/DebugField/TutorialReset");
        // The tutorial reset reloads the main screen, and Loaded runs that load's first frame plus
        // the time for the first text.
        Game.Loaded();
        Assert.Equal("Tutorial text 1", Game.Text("Canvas/TutorialFrame/TutorialText"));
        Game.Do("tap");
        Assert.Equal("Tutorial text 2", Game.Text("Canvas/TutorialFrame/TutorialText"));
        Assert.Equal("0", Game.Text("Canvas/Counter"));
    }

    [Fact]
    public void ItemEndAndFinishAllClearItems()
    {
        Game.Start();
        Game.ToMainGame(200);
        Game.Do("click Canvas/Item2", "click Canvas/DebugButton", "click Canvas/DebugField/Item2End");
        Game.Run(Program.FrameTime);
        Assert.Equal(0, GameMainController._itemLevels[1]);
        // A default of -1 makes this fail if the key was never written.
        Assert.Equal(0, PlayerPrefs.GetInt("Item2Level", -1));
        Assert.False(Game.Exists("2char1"));

        Game.Do("click Canvas/Item3", "click Canvas/DebugButton", "click Canvas/DebugField/FinishAllItems", "click Canvas/DebugField/Close");
        Game.Elapse(2, 1);
        Assert.False(Game.Exists("RiceCooker"));
        Assert.False(Game.Exists("DebugField"));
    }
}

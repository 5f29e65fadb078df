/*
 * Quits or pauses with an item running, moves its saved start back, and restarts on the same saved
 * data. It then checks what the time away credited, whether the slot ran out, and what the lottery
 * unlocked.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class SavingTests
{
    // Quits, moves the slot's saved start back by the time away, and starts again.
    static void ComeBackAfter(string command, int slot, int seconds)
    {
        Program.Command(command);
        // Saved keys number items from 1, so BaseTime3 belongs to Item3, which is slot 2 in
        // GameMainController._baseTimes.
        string key = "BaseTime" + slot;
        PlayerPrefs.SetInt(key, PlayerPrefs.GetInt(key, 0) - seconds);
        PlayerPrefs.Save();
        Game.Restart();
        Game.ToMain();
    }

    static int[] Unlocked()
    {
        return Enumerable.Range(0, 16).Where(i => PlayerPrefs.GetInt("OnigiriPic" + i, 0) > 0).ToArray();
    }

    [Fact]
    public void TimeAwayIsCreditedUpToTheTimeLeft()
    {
        Game.Start();
        Game.ToMainGame(150);
        Game.Do("click Canvas/Item3");
        ComeBackAfter("pause", 3, 100);
        // The 50 left after the purchase plus 100 s at 1 a second gives 150, and 600 s less 100
        // leaves 500.
        Assert.InRange(GameMainController._onigiriCount, 150, 151);
        Assert.InRange(GameMainController._saveEffectTime[2], 499, 500);
        Assert.Equal("1台目", Game.Text("Canvas/Item3/Level"));
        Assert.True(Game.Exists("RiceCooker"));
        Assert.Empty(Unlocked());
    }

    [Fact]
    public void SlotThatRanOutMeanwhileIsClearedAndDrawsOnce()
    {
        Game.Start();
        Game.ToMainGame(100);
        Game.Do("click Canvas/Item3");
        ComeBackAfter("quit", 3, 1000);
        // The purchase left 0, and only the slot's 600 s are credited, not the 1000 s away. The
        // slot that ran out draws once, unlocking one entry.
        Assert.Equal(600, GameMainController._onigiriCount);
        Assert.Equal(0, PlayerPrefs.GetInt("Item3Level", -1));
        Assert.False(Game.Exists("RiceCooker"));
        Assert.Equal("0台目", Game.Text("Canvas/Item3/Level"));
        Assert.Single(Unlocked());
        Assert.True(Game.Get<Image>("Canvas/PictureBookButton/NewMark").enabled);
    }

    [Fact]
    public void EachLotteryDrawsAfresh()
    {
        Game.Start();
        Game.ToMainGame(0);
        var controller = GameObject.Find("GameMainController").GetComponent<GameMainController>();
        for (int i = 0; i < 40; i++)
            controller.FirstOnigiriLottery(false);
        Assert.Contains(Unlocked(), n => n < 7);
        Assert.Contains(Unlocked(), n => n >= 7);
    }

    [Fact]
    public void NewMarkShowsWhileAnEntryIsNew()
    {
        Game.Start();
        PlayerPrefs.SetInt("OnigiriPic4", 2);
        Game.ToMainGame(0);
        Assert.False(Game.Get<Image>("Canvas/PictureBookButton/NewMark").enabled);
        // quit makes Command return false, so it is called directly rather than through Game.Do,
        // which asserts true.
        Assert.False(Program.Command("quit"));
        PlayerPrefs.SetInt("OnigiriPic9", 1);
        PlayerPrefs.Save();
        Game.Restart();
        Game.ToMain();
        Assert.True(Game.Get<Image>("Canvas/PictureBookButton/NewMark").enabled);
    }
}

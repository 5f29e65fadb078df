/*
 * Plays the tutorial tap by tap and checks which text shows, when the counter starts to count and
 * what resumes after a restart. It then checks the tap gain, its cap and the thousands separators.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class TappingTests
{
    const string TutorialText = "Canvas/TutorialFrame/TutorialText";

    // Taps on the rice ball, each followed by time for the next text's arrow.
    static void Step(int taps = 1)
    {
        for (int i = 0; i < taps; i++) {
            Game.Do("tap");
            Game.Run(1f);
        }
    }

    [Fact]
    public void TutorialPlaysToItsEnd()
    {
        Game.Start();
        Game.ToMain();
        Assert.Equal("Tutorial text 1", Game.Text(TutorialText));
        Assert.True(Game.Get<Image>("Canvas/TutorialFrame/Arrow").enabled);
        Assert.False(Game.Get<Button>("Canvas/PictureBookButton").interactable);
        // The first six taps only advance the text, and the seventh, which leaves text 7, is the
        // first to count.
        Step(6);
        Assert.Equal("Tutorial text 7", Game.Text(TutorialText));
        Assert.Equal("0", Game.Text("Canvas/Counter"));
        Step();
        Assert.Equal("Tutorial text 8", Game.Text(TutorialText));
        Assert.Equal("1", Game.Text("Canvas/Counter"));
        // Text 8 waits for 10 rice balls: eight more taps reach 9 and leave it showing, and the
        // ninth reaches 10 and moves on.
        Step(8);
        Assert.Equal("Tutorial text 8", Game.Text(TutorialText));
        Step();
        Assert.Equal("Tutorial text 9", Game.Text(TutorialText));
        Assert.Equal("10", Game.Text("Canvas/Counter"));
        Step(6);
        Assert.Equal("Tutorial text 15", Game.Text(TutorialText));
        Assert.True(Game.Get<Image>("Canvas/Pointer").enabled);
        // Text 15 ignores taps until Item1 is bought, which spends the 10 rice balls and brings
        // text 16.
        Step();
        Assert.Equal("Tutorial text 15", Game.Text(TutorialText));
        Game.Do("click Canvas/Item1");
        Game.Run(1f);
        Assert.Equal("Tutorial text 16", Game.Text(TutorialText));
        Assert.Equal("0", Game.Text("Canvas/Counter"));
        // Fifteen more steps close the tutorial and save step 31, the value Game.ToMainGame writes
        // to skip it.
        Step(15);
        Assert.False(Game.Exists("Canvas/TutorialFrame"));
        Assert.Equal(31, PlayerPrefs.GetInt("TutorialNum", 0));
        Assert.True(Game.Get<Button>("Canvas/PictureBookButton").interactable);
        Step();
        Assert.Equal("1", Game.Text("Canvas/Counter"));
    }

    [Fact]
    public void TutorialResumesAtTheSavedStep()
    {
        Game.Start();
        Game.ToMain();
        Step(7);
        Assert.False(Program.Command("quit"));
        Game.Restart();
        Game.ToMain();
        // Seven steps ended on text 8 with 1 counted, and both were saved, so the next tap makes
        // 2.
        Assert.Equal("Tutorial text 8", Game.Text(TutorialText));
        Step();
        Assert.Equal("2", Game.Text("Canvas/Counter"));
    }

    [Fact]
    public void EverySixteenthTapRaisesTheGainUpToTheCap()
    {
        Game.Start();
        Game.ToMainGame(0);
        for (int i = 0; i < 15; i++)
            Game.Do("tap");
        Assert.Equal("+1", Game.Text("Canvas/CountNumber(Clone)"));
        // Taps 16 and 17, one at given coordinates, still add 1 each, and the popup is gone within
        // a second.
        Game.Do("tap", "tap 10 10");
        Assert.Equal("17", Game.Text("Canvas/Counter"));
        Game.Run(1f);
        Assert.False(Game.Exists("CountNumber(Clone)"));
        Game.Do("tap");
        Assert.Equal("+2", Game.Text("Canvas/CountNumber(Clone)"));
        // With the gain now 2, this tap would pass 999,999,999,999, and the counter stops there.
        GameMainController._onigiriCount = 999999999998;
        Game.Do("tap", "show");
        Assert.Equal("999,999,999,999", Game.Text("Canvas/Counter"));
    }

    [Theory]
    [InlineData(999, "999")]
    [InlineData(1234, "1,234")]
    [InlineData(1234567, "1,234,567")]
    [InlineData(1234567890, "1,234,567,890")]
    public void CounterShowsThousandsSeparators(long count, string shown)
    {
        Game.Start();
        Game.ToMainGame(count);
        Assert.Equal(shown, Game.Text("Canvas/Counter"));
    }
}

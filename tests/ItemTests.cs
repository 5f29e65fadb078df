/*
 * Buys items from the main screen and checks the rice balls each slot yields, the button, price
 * and level texts, the scenery each item shows, and how these end when a slot's time runs out.
 * Game.Elapse moves a slot's start back and runs a short frame, so the game counts those seconds
 * as passed. Slot n belongs to the button Item(n+1).
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ItemTests
{
    [Fact]
    public void BoughtItemProducesThenRunsOut()
    {
        Game.Start();
        Game.ToMainGame(150);
        Assert.True(Game.Get<Button>("Canvas/Item3").interactable);
        Assert.False(Game.Get<Button>("Canvas/Item4").interactable);
        // Item3's first level costs 100, leaving 50 of the 150, which is below the next price of
        // 200, so the button turns off.
        Game.Do("click Canvas/Item3", "show");
        Assert.Contains("(sound: buy)", Game.Output.ToString());
        // The game reads the wall clock in whole seconds: one more may pass while a test runs.
        Assert.InRange(GameMainController._onigiriCount, 50, 51);
        Assert.Equal("200", Game.Text("Canvas/Item3/Price"));
        Assert.Equal("1台目", Game.Text("Canvas/Item3/Level"));
        Assert.Equal("毎秒自動で1.5個のおにぎりを握る！", Game.Text("Canvas/Item3/Info"));
        Assert.False(Game.Get<Button>("Canvas/Item3").interactable);
        Assert.True(Game.Exists("RiceCooker"));

        Game.Elapse(2, 10);
        Assert.InRange(GameMainController._onigiriCount, 60, 61);
        // A purchase gives 600 s. After 10 s, 590 remain, or 589 if a wall-clock second ticked
        // meanwhile.
        Assert.InRange(GameMainController._saveEffectTime[2], 589, 590);
        Assert.Equal("RiceCooker1", Game.Get<SpriteRenderer>("RiceCooker").sprite.name);

        Game.Elapse(2, 600);
        Game.Run(0.1f);
        // 600 s at 1 a second in all: the 600 s away are credited only up to the time left.
        Assert.Equal(650, GameMainController._onigiriCount);
        Assert.Equal(0, GameMainController._itemLevels[2]);
        Assert.False(Game.Exists("RiceCooker"));
        Assert.Equal("100", Game.Text("Canvas/Item3/Price"));
        Assert.Equal("0台目", Game.Text("Canvas/Item3/Level"));
    }

    [Fact]
    public void SlotOneCarriesItsFraction()
    {
        Game.Start();
        Game.ToMainGame(10);
        Game.Do("click Canvas/Item1");
        // Item1's first level costs 10, so the counter starts from 0. Five seconds yield less than
        // one rice ball, and the fraction kept makes the next five complete it.
        Game.Elapse(0, 5);
        Assert.Equal("0", Game.Text("Canvas/Counter"));
        Game.Elapse(0, 5);
        Assert.Equal("1", Game.Text("Canvas/Counter"));
    }

    [Fact]
    public void TopLevelShowsNoPriceAndTimeStacks()
    {
        Game.Start();
        Game.ToMainGame(10000);
        for (int level = 1; level <= 5; level++)
            Game.Do("click Canvas/Item1");
        Assert.Equal("", Game.Text("Canvas/Item1/Price"));
        Assert.Equal("5人力", Game.Text("Canvas/Item1/Level"));
        Assert.False(Game.Get<Button>("Canvas/Item1").interactable);
        Assert.Equal(5, PlayerPrefs.GetInt("Item1Level", 0));
        // Time left stacks across the five purchases to 3000 s, and the five levels cost 310 in
        // all.
        Assert.InRange(GameMainController._saveEffectTime[0], 2999, 3000);
        Assert.Equal(10000 - 310, GameMainController._onigiriCount);
    }

    [Fact]
    public void CurtainAndTvShowWhileTheirItemsLast()
    {
        Game.Start();
        Game.ToMainGame(11000);
        Game.Do("click Canvas/Item5", "click Canvas/Item7");
        Assert.True(Game.Get<SpriteRenderer>("Windows/Curtain_open").enabled);
        Assert.False(Game.Get<SpriteRenderer>("Windows/Curtain_close").enabled);
        Assert.True(Game.Get<SpriteRenderer>("TV/TV_on").enabled);
        Assert.False(Game.Get<SpriteRenderer>("TV/TV_off").enabled);
        // Item5 and Item7 run in slots 4 and 6, and 600 s runs out each one's time.
        Game.Elapse(4, 600);
        Game.Elapse(6, 600);
        Assert.False(Game.Get<SpriteRenderer>("Windows/Curtain_open").enabled);
        Assert.True(Game.Get<SpriteRenderer>("Windows/Curtain_close").enabled);
        Assert.False(Game.Get<SpriteRenderer>("TV/TV_on").enabled);
        Assert.True(Game.Get<SpriteRenderer>("TV/TV_off").enabled);
    }

    [Fact]
    public void RiceMachineBeltMakesAndRemovesRiceBalls()
    {
        Game.Start();
        Game.ToMainGame(500);
        Game.Do("click Canvas/Item4");
        Game.Run(1f);
        Assert.True(Game.Exists("belt_rice"));
        Assert.Contains("(sound: bonus)", Game.Output.ToString());
        Game.Run(1.6f);
        Assert.False(Game.Exists("belt_rice"));
    }

    [Theory]
    [InlineData(600, "RiceCooker1")]
    [InlineData(449, "RiceCooker2")]
    [InlineData(299, "RiceCooker3")]
    [InlineData(149, "RiceCooker4")]
    [InlineData(700, "RiceCooker1")]
    public void RiceCookerFollowsItsTimeLeft(int timeLeft, string sprite)
    {
        Game.Start();
        Game.ToMainGame(100);
        Game.Do("click Canvas/Item3");
        // Setting one second more than wanted and then elapsing one second runs a frame with
        // exactly timeLeft left. The values 449, 299 and 149 sit just under 450, 300 and 150, and
        // 700 is more than the 600 one purchase gives.
        GameMainController._saveEffectTime[2] = timeLeft + 1;
        Game.Elapse(2, 1);
        Assert.Equal(sprite, Game.Get<SpriteRenderer>("RiceCooker").sprite.name);
    }
}

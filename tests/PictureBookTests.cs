/*
 * Opens the picture book with entries 3 and 15 unlocked but unseen, then checks its grid, the
 * detail a click shows, the new marks, and the interstitial on Android.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class PictureBookTests
{
    const string Content = "Canvas/Scroll View/Viewport/Content/";

    static void OpenBook(string platform = null)
    {
        Game.Start(platform);
        // A saved value of 1 marks an entry unlocked and new, and clicking the entry raises it to
        // 2.
        PlayerPrefs.SetInt("OnigiriPic3", 1);
        PlayerPrefs.SetInt("OnigiriPic15", 1);
        Game.ToMainGame(0);
        Game.Do("click Canvas/PictureBookButton");
        Game.Run(Program.FrameTime);
    }

    [Fact]
    public void ClickedEntryIsShownAndMarkedSeen()
    {
        OpenBook();
        Transform content = GameObject.Find("Canvas/Scroll View/Viewport/Content").transform;
        Assert.Equal(16, content.childCount);
        Assert.Equal("BlankButton(Clone)", content.GetChild(0).gameObject.name);
        Assert.False(Game.Get<Button>(Content + "0").interactable);
        // Entry 3 sits at grid position 9, and the number shown is its index plus one, so it reads
        // No.4.
        Assert.Equal("OnigiriButton(Clone)", content.GetChild(9).gameObject.name);
        Assert.Equal("TenmusuButton(Clone)", content.GetChild(15).gameObject.name);
        Assert.True(Game.Get<Image>(Content + "9/New").enabled);

        Game.Do("click " + Content + "9");
        Assert.Equal("No.4", Game.Text("Canvas/Number"));
        Assert.Equal("Name 4", Game.Text("Canvas/Name"));
        Assert.Equal("Text 4", Game.Text("Canvas/Info"));
        Assert.Equal("onigiri", Game.Get<Image>("Canvas/MainImage").sprite.name);
        Assert.Equal(2, PlayerPrefs.GetInt("OnigiriPic3", 0));
        Game.Do("click " + Content + "15");
        Assert.Equal("tenmusu", Game.Get<Image>("Canvas/MainImage").sprite.name);

        Game.Do("click Canvas/CloseButton");
        Game.Run(Program.FrameTime);
        // The book button's NewMark goes off once no entry is still new, which here happens after
        // both unlocked entries were clicked.
        Assert.False(Game.Get<Image>("Canvas/PictureBookButton/NewMark").enabled);
        Game.Do("click Canvas/PictureBookButton");
        Game.Run(Program.FrameTime);
        Assert.False(Game.Get<Image>(Content + "9/New").enabled);
    }

    [Fact]
    public void InterstitialIsShownOnceEachVisitOnAndroid()
    {
        OpenBook("Android");
        Game.Run(1f);
        Game.Run(1f);
        Assert.Single(Game.Output.ToString().Split('\n'), l => l.Contains("interstitial ad shown"));
        Game.Do("click Canvas/CloseButton", "click Canvas/PictureBookButton");
        Game.Run(Program.FrameTime);
        Game.Run(1f);
        // The output is cumulative, so a count of 2 means one more showing on the second visit.
        Assert.Equal(2, Game.Output.ToString().Split('\n').Count(l => l.Contains("interstitial ad shown")));
    }
}

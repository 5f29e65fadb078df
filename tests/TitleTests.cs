/*
 * Checks that the title's start button loads the main screen once after its sound, that sharing
 * works on Android, and how the camera fits the screen.
 */
using System.IO;
using UnityEngine;
using Xunit;

public class TitleTests
{
    [Fact]
    public void StartLoadsTheMainScreenOnceAfterItsSound()
    {
        Game.Start();
        Game.Do("click Canvas/StartText");
        Game.Run(0.5f);
        // A second click while the first one's sound plays is ignored, so only one click sound is
        // printed, and the scene changes between 0.5 s and 0.9 s after the first click.
        Game.Do("click Canvas/StartText");
        Assert.True(Game.Exists("TitleSceneController"));
        Game.Run(0.4f);
        Assert.True(Game.Exists("GameMainController"));
        Assert.Equal(1, Game.Output.ToString().Split("(sound: click)").Length - 1);
        Game.Run(1f);
        Game.Run(1f);
        Assert.Equal("Tutorial text 1", Game.Text("Canvas/TutorialFrame/TutorialText"));
    }

    [Fact]
    public void ShareOnAndroidSendsTheTextUrlAndScreenshot()
    {
        Game.Start("Android");
        Game.Do("click Canvas/ShareButton");
        string picture = Path.Combine(Application.persistentDataPath, "tenmusupic.png");
        Assert.True(File.Exists(picture));
        Assert.DoesNotContain("(share:", Game.Output.ToString());
        Game.Run(1f);
        Assert.Contains("(share: text \"アプリでもLINEスタンプでも！ゆるい小太りなまる。\", url \"https://stickers.example/S/sticker/1000000 #LINEスタンプ\", image " + picture, Game.Output.ToString());
    }

    [Theory]
    [InlineData(1280, 1280, 0.21875f, 0f, 0.5625f, 1f)]
    [InlineData(720, 1600, 0f, 0.1f, 1f, 0.8f)]
    public void CameraFitsTheViewToTheScreen(int width, int height, float x, float y, float w, float h)
    {
        Game.Start();
        Screen.SetResolution(width, height, false);
        Game.Do("click Canvas/StartText");
        Game.Run(1f);
        Rect rect = Camera.main.rect;
        Assert.Equal(new[] { x, y, w, h }, new[] { rect.x, rect.y, rect.width, rect.height }, new Close());
        Assert.Equal(6.4f, Camera.main.orthographicSize, 4);
    }

    class Close : System.Collections.Generic.IEqualityComparer<float>
    {
        public bool Equals(float a, float b) { return System.Math.Abs(a - b) < 0.0001f; }
        /// <summary>
        /// A constant hash leaves equality to Equals, which accepts floats within 0.0001.
        /// </summary>
        public int GetHashCode(float f) { return 0; }
    }
}

using UnityEngine;
using UnityEngine.PlayerLoop;
using Xunit;

public class MenuTests
{
    [Fact]
    public void WindowsOpenWithBackSelectedAndBackReturnsToPlay()
    {
        Game.Start("Menu");
        Assert.Equal("Play", Game.Selected.name);
        foreach (string window in new[] { "HighScores", "Options", "Credits" })
        {
            Game.Do("click Canvas/MainButtons/Buttons/" + window);
            Assert.True(Game.At("Canvas/" + window + "Window").activeSelf);
            Assert.False(Game.At("Canvas/MainButtons").activeSelf);
            Assert.Same(Game.At("Canvas/" + window + "Window/Buttons/Back"), Game.Selected);
            Game.Do("click", "wait 0.1");
            Assert.False(Game.At("Canvas/" + window + "Window").activeSelf);
            Assert.Same(Game.At("Canvas/MainButtons/Buttons/Play"), Game.Selected);
        }
    }

    [Fact]
    public void PlayLoadsLevel1ThroughTheLevelLoader()
    {
        Game.Start("Menu");
        Game.Do("click Canvas/MainButtons/Buttons/Play");
        Assert.Equal("Start", Game.At("LevelLoader").GetComponent<Animator>().trigger);
        Game.Do("wait 0.1");
        Assert.NotNull(Game.At("Canvas").GetComponent<UIManager>());
        Assert.NotNull(Game.At("Level01"));
    }

    [Fact]
    public void QuitButtonAndEscapeInTheLevelEndTheProgram()
    {
        Game.Start("Menu");
        Game.Do("click Canvas/MainButtons/Buttons/Quit");
        Assert.True(GameLoop.quit);
        Game.StartLevel();
        Assert.False(GameLoop.quit);
        Game.Do("press Escape");
        Assert.True(GameLoop.quit);
    }
}

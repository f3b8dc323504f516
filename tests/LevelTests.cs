using UnityEngine;
using Xunit;

public class LevelTests
{
    [Fact]
    public void WelcomeWindowPausesThenTheHudRuns()
    {
        Game.Start("Level1");
        Game.Do("wait 1");
        Assert.False(Game.At("Canvas/WelcomeWindow").activeSelf);
        Game.Do("wait 0.2");
        Assert.True(Game.At("Canvas/WelcomeWindow").activeSelf);
        Assert.Equal(0f, Time.timeScale);
        Assert.Same(Game.At("Canvas/WelcomeWindow/Upgrade/ButtonRow/Button0"), Game.Selected);
        Game.Do("wait 1", "click", "wait 2");
        Assert.False(Game.At("Canvas/WelcomeWindow").activeSelf);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal("0", Game.Text("Canvas/HUD/Level"));
        Assert.Equal("0", Game.Text("Canvas/HUD/Backups"));
        Assert.Equal(1f, Game.Fill("HpBar"));
        Assert.Equal(1f, Game.Fill("PlayerHpBar"));
        Assert.Equal(0f, Game.Fill("XpBar"));
        string timer = "";
        for (int i = 0; i < 5; i++) timer += Game.Text("Canvas/HUD/TimerWindow/DigitRow/Digit" + i);
        Assert.Equal("00:03", timer);
    }
}

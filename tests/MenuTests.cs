using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.Localization.Settings;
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
        Game.Do("wait 1.1"); // the transition's time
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

public class MenuSettingsTests
{
    const string Scores = "Canvas/HighScoresWindow/ScoresPanel/Scores/";

    [Fact]
    public void HighScoresShowPlayerPrefsKeptInTheirFileAndResetEmptiesThem()
    {
        Game.Start("Menu");
        HighScores.ResetHighScores();
        HighScores.AddScore("ivan", 125.4f, 3, 42);
        Assert.Contains("HSPlayerName0\tivan", System.IO.File.ReadAllText(PlayerPrefs.path));
        Game.Do("click Canvas/MainButtons/Buttons/HighScores");
        Assert.Equal(new[] { "1", "ivan", "3", "02:05", "42" },
            new[] { "TextRank", "TextName", "TextLevel", "TextTime", "TextKills" }.Select(cell => Game.Text(Scores + "Score1/" + cell + " (TMP)")));
        Assert.Equal("2", Game.Text(Scores + "Score2/TextRank (TMP)"));
        Game.Do("click Canvas/HighScoresWindow/Buttons/Reset");
        Assert.Equal("", Game.Text(Scores + "Score1/TextName (TMP)"));
        Assert.Equal("00:00", Game.Text(Scores + "Score1/TextTime (TMP)"));
        Assert.Contains("HSPlayerName0\t\n", System.IO.File.ReadAllText(PlayerPrefs.path));
    }

    [Fact]
    public void OptionsSetVolumeQualityResolutionFullscreenAndLanguage()
    {
        Game.Start("Menu");
        Game.Do("click Canvas/MainButtons/Buttons/Options", "wait 0.1");
        const string settings = "Canvas/OptionsWindow/Settings/";
        Assert.Equal(1, Game.At(settings + "Resolution").GetComponent<TMP_Dropdown>().value);
        TMP_Dropdown languages = Game.At(settings + "Language").GetComponent<TMP_Dropdown>();
        Assert.Equal(new[] { "English", "French" }, languages.options.Select(option => option.text)); // the scene's own options replaced
        Game.Do("set " + settings + "Volume -20", "set " + settings + "Quality 2", "set " + settings + "Resolution 0",
            "set " + settings + "Fullscreen off", "set " + settings + "Language 1");
        Game.At("Canvas").GetComponent<GameSettings>().audioMixer.GetFloat("masterVolume", out float volume);
        Assert.Equal(-20f, volume);
        Assert.Equal(2, QualitySettings.GetQualityLevel());
        Assert.Equal(1280, Screen.currentResolution.width);
        Assert.False(Screen.fullScreen);
        Assert.Equal("French (fr)", LocalizationSettings.SelectedLocale.LocaleName);
        Assert.Equal(new[] { "Anglais", "Français" }, languages.options.Select(option => option.text));
        Assert.Equal(1, languages.value);
        Game.Do("set " + settings + "Language 0");
        Assert.Equal(new[] { "English", "French" }, languages.options.Select(option => option.text));
    }

    [Fact]
    public void PointingAtAButtonSelectsItAndTheSelectionStays()
    {
        Game.Start("Menu");
        Game.Do("point Canvas/MainButtons/Buttons/Credits");
        Assert.Same(Game.At("Canvas/MainButtons/Buttons/Credits"), Game.Selected);
        Game.Do("point Canvas/MainButtons/Buttons/Options", "point Canvas/MainButtons", "wait 0.1");
        Assert.Same(Game.At("Canvas/MainButtons/Buttons/Options"), Game.Selected);
    }

    [Fact]
    public void MusicWindowSoundsAndAWarningForAnUnknownSound()
    {
        Assert.Contains("AudioSource.Play Music", Game.Log(() => Game.Start("Menu")));
        string log = Game.Log(() => Game.Do("click Canvas/MainButtons/Buttons/Credits", "click Canvas/CreditsWindow/Buttons/Back"));
        Assert.Matches("Play WindowOpen(.|\n)*Play WindowClose", log);
        Assert.Contains("Warning: Sound Unknown not found!", Game.Log(() => AudioManager.instance.Play("Unknown")));
    }
}

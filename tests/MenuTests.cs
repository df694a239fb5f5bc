/*
 * Checks the main menu: the first-run name question, moving between panels, the settings that
 * reach the mixer, screen, quality and PlayerPrefs, and Play loading the level. Tests that need a
 * first run give Game a fresh prefs path and a null name so the question stays open, then start a
 * second Game on the same file to see what was kept.
 */
using System.IO;
using UnityEngine;
using UnityEngine.Audio;
using Xunit;
using static Game;

public class MenuTests
{
    /// <summary>
    /// Returns a free temporary path with no file on it, so the game sees a first run.
    /// </summary>
    static string NewPrefsFile()
    {
        string prefs = Path.GetTempFileName();
        File.Delete(prefs);
        return prefs;
    }

    [Fact]
    public void FirstRunAsksTheNameRefusesAnEmptyOneAndALaterRunSkipsTheQuestion()
    {
        string prefs = NewPrefsFile();
        // A null name makes Game skip typing, leaving the question open.
        var game = new Game(prefs, null);
        Assert.True(Shown("EnterNamePanel"));
        Assert.False(Shown("MainPanel"));
        // Typing nothing leaves the field empty, and OK refuses it, so the main panel stays
        // hidden.
        game.Do("type:NameField ", "click:OK");
        Assert.False(Shown("MainPanel"));
        game.Do("type:NameField Alex", "click:OK");
        Assert.True(Shown("MainPanel"));
        // The name is followed by a space and 's.
        Assert.Equal("Alex 's", Text("NamePlace"));
        game.Do("quit");
        Assert.True(Host.quit);

        // The second run reads the saved name and skips the question.
        new Game(prefs, null);
        Assert.False(Shown("EnterNamePanel"));
        Assert.Equal("Alex 's", Text("NamePlace"));
        File.Delete(prefs);
    }

    [Fact]
    public void PanelsGoBackToTheMainPanelAndResetDataAsksTheNameAgain()
    {
        string prefs = NewPrefsFile();
        var game = new Game(prefs);
        game.Do("click:Controls");
        Assert.True(Shown("ControlsPanel"));
        Assert.False(Shown("MainPanel"));
        game.Do("click:ControlsBack", "click:Settings");
        Assert.True(Shown("SettingsPanel"));
        // Escape from settings returns to the main panel just as its back button would.
        game.Do("Escape");
        Assert.True(Shown("MainPanel"));
        Assert.False(Shown("SettingsPanel"));
        // ResetData clears the saved data, so the run after Quit asks the name again.
        game.Do("click:ResetData", "click:Quit");
        Assert.True(Host.quit);

        new Game(prefs, null);
        Assert.True(Shown("EnterNamePanel"));
        File.Delete(prefs);
    }

    [Fact]
    public void SettingsReachTheMixerScreenQualityAndPrefsAndShowAgain()
    {
        var game = new Game();
        // Index 2 of the resolution list gives a width of 2560, and High sets quality level 2;
        // fullscreen off is saved as 0.
        game.Do("click:Settings", "type:NameChangeField Robin", "set:VolumeSlider=-20", "set:ResolutionDropdown=2",
            "set:QualityDropdown=High", "set:FullscreenToggle=off");
        Assert.Equal("Robin", Text("NamePlaceHolder"));
        // audioMixer is cast to the AudioMixer class to read the value stored under "volume".
        Assert.Equal(-20, ((AudioMixer)Get<SettingsPanel>("SettingsPanel").audioMixer).values["volume"]);
        Assert.Equal(2560, Screen.currentResolution.width);
        Assert.Equal(2, QualitySettings.level);
        Assert.False(Screen.fullScreen);
        Assert.Equal((-20f, 2, 2, 0), (PlayerPrefs.GetFloat("volume"), PlayerPrefs.GetInt("res"), PlayerPrefs.GetInt("quality"), PlayerPrefs.GetInt("fullscreen")));

        game.Do("click:SettingsBack");
        Assert.Equal("Robin 's", Text("NamePlace"));
        // Opening settings again shows the saved volume, fullscreen state and name.
        game.Do("click:Settings");
        Assert.Equal(-20, Get<UnityEngine.UI.Slider>("VolumeSlider").value);
        Assert.False(Get<UnityEngine.UI.Toggle>("FullscreenToggle").isOn);
        Assert.Equal("Robin", Text("NamePlaceHolder"));
    }

    [Fact]
    public void ANameOfThreeLettersIsInvalidAndKeepsTheOldOne()
    {
        var game = new Game();
        // A three-letter name is refused at once: the placeholder reads Invalid name and the saved
        // name stays Alex.
        game.Do("click:Settings", "type:NameChangeField Bob");
        Assert.Equal("Invalid name", Text("NamePlaceHolder"));
        Assert.Equal("Alex", PlayerPrefs.GetString("name"));
    }

    [Fact]
    public void PlayLoadsTheLevelAndTheWelcomeTextHasTheName()
    {
        Game.Level(1);
        Assert.Equal("Welcome to Alex 's adventures", Text("WelcomeText"));
        Assert.Equal("0", Text("ScoreText"));
        Assert.True(Shown("Player"));
        // The main menu's objects are gone once the level loads, so Find returns null.
        Assert.Null(Find("MainPanel"));
    }
}

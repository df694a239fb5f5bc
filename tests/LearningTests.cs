/*
 * Checks the main level's information points and the notebook: AtLions walks 45 forward to the
 * lions point, where E opens a reading panel that stops time and pays 10 points on the first read
 * only. Escape closes the topmost panel before it opens the pause menu, and the pause menu leads
 * on to settings and to the notebook, which lists only entries already read.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class LearningTests
{
    // The main level, at the information point about lions.
    static Game AtLions()
    {
        var game = Level(1);
        game.Do("Vertical=1 wait:45", "Vertical=0");
        return game;
    }

    [Fact]
    public void AnInformationPointOpensTheReadingPanelWithTimeStoppedAndEscapeClosesIt()
    {
        var game = AtLions();
        Assert.Equal("Press <E> to learn about Lions", Text("LearnHint"));
        game.Do("E");
        Assert.Equal("Lions", Text("ReadingTitle"));
        Assert.StartsWith("Lions live in groups", Text("ReadingText"));
        Assert.Equal("LionsPicture", Get<Image>("ReadingImage").sprite.name);
        // Reading freezes the game with Time.timeScale at 0 and pays 10 points at once.
        Assert.Equal(0, Time.timeScale);
        Assert.Equal(10, Score);
        // Escape closes the reading panel alone, without opening the pause menu, and restores time
        // to 1.
        game.Do("Escape");
        Assert.False(Shown("ReadingPanel"));
        Assert.False(Shown("PauseMenu"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void ReadingAgainGivesNoMorePoints()
    {
        var game = AtLions();
        // Reading the same point twice, closed once by its button and once by Escape, leaves the
        // score at 10.
        game.Do("E", "click:CloseReading", "E", "Escape");
        Assert.Equal(10, Score);
    }

    [Fact]
    public void TheNotebookListsTheEntriesReadSoFarAndShowsOne()
    {
        var game = AtLions();
        // The first Escape closes the reading, and the second, after the wait, opens the pause
        // menu from which the notebook is reached.
        game.Do("E", "Escape", "wait:2", "Escape", "click:Notebook");
        Assert.True(Shown("NotebookPanel"));
        Assert.Equal("Lions", Text("EntryLabel"));
        game.Do("click:Lions");
        Assert.StartsWith("Lions live in groups", Text("NotebookText"));
        Assert.Equal("LionsPicture", Get<Image>("NotebookImage").sprite.name);
        // Escape in the notebook goes back to the pause panel, not to the game.
        game.Do("Escape");
        Assert.False(Shown("NotebookPanel"));
        Assert.True(Shown("PausePanel"));
    }

    [Fact]
    public void AnEntryNotReadIsNotListed()
    {
        var game = AtLions();
        game.Do("E", "Escape", "wait:2", "Escape", "click:Notebook", "click:Plants");
        // Plants has no entry read yet, so its list gets no children.
        Assert.Equal(0, Find("NotebookList").transform.childCount);
    }

    [Fact]
    public void EscapePausesAndThePauseMenuResumesOpensSettingsAndTheNotebook()
    {
        var game = Level(1);
        game.Do("Escape");
        Assert.True(Shown("PausePanel"));
        Assert.Equal(0, Time.timeScale);
        // With time stopped, holding forward leaves the player at z 0.
        game.Do("Vertical=1 wait:10", "Vertical=0");
        Assert.Equal(0f, Find("Player").transform.position.z, 2);
        game.Do("click:PauseSettings");
        Assert.True(Shown("SettingsPanel") && !Shown("PausePanel"));
        game.Do("click:SettingsBack");
        Assert.True(Shown("PausePanel") && !Shown("SettingsPanel"));
        game.Do("click:Resume");
        Assert.False(Shown("PauseMenu"));
        Assert.Equal(1, Time.timeScale);
        // The notebook opened from the pause menu takes its place, hiding the pause menu.
        game.Do("Escape", "click:Notebook");
        Assert.True(Shown("NotebookPanel") && !Shown("PauseMenu"));
    }
}

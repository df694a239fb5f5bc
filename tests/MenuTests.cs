using System.IO;
using UnityEngine;
using Xunit;
using static Game;

public class MenuTests
{
    [Fact]
    public void FirstRunAsksTheNameRefusesAnEmptyOneAndALaterRunSkipsTheQuestion()
    {
        string prefs = Path.GetTempFileName();
        File.Delete(prefs);
        var game = new Game(prefs, null);
        Assert.True(Shown("EnterNamePanel"));
        Assert.False(Shown("MainPanel"));
        game.Do("type:NameField ", "click:OK");
        Assert.False(Shown("MainPanel"));
        game.Do("type:NameField Alex", "click:OK");
        Assert.True(Shown("MainPanel"));
        Assert.Equal("Alex 's", Text("NamePlace"));
        game.Do("quit");
        Assert.True(Host.quit);

        new Game(prefs, null);
        Assert.False(Shown("EnterNamePanel"));
        Assert.Equal("Alex 's", Text("NamePlace"));
        Assert.Equal("CamerLoop", Get<Animator>("MenuCamera").state);
        File.Delete(prefs);
    }
}

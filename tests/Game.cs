// Starts the game as example/ does and drives it with typed lines; each test gets a fresh engine.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

public class Game
{
    readonly Runner runner;

    // prefs: the PlayerPrefs file (null: memory only); name: typed at the first-run question.
    public Game(string prefs = null, string name = "Alex")
    {
        runner = new Runner(prefs);
        if (name != null && Shown("NameField")) Do("type:NameField " + name, "click:OK");
    }

    // Play loads the main level; the animal level is behind the portal at the player's back.
    public static Game Level(int index, string prefs = null)
    {
        var game = new Game(prefs);
        game.Do("click:Play", "wait:1");
        return index == 2 ? game.Portal() : game;
    }

    // Walks back until the portal there loads the other level.
    public Game Portal()
    {
        int scene = UnityEngine.SceneManagement.SceneManager.current;
        Do("Vertical=-1");
        while (UnityEngine.SceneManagement.SceneManager.current == scene) Do("");
        Do("Vertical=0");
        return this;
    }

    public List<string> Do(params string[] lines) => lines.SelectMany(runner.Step).ToList();
    public static GameObject Find(string name) => Host.Find(name);
    public static T Get<T>(string name) where T : class => Host.Find(name).GetComponent<T>();
    public static string Text(string name) => Get<Text>(name).text;
    public static bool Shown(string name) => Host.Find(name)?.activeInHierarchy == true;
    public static int Score => Get<PlayerManager>("Canvas").Score;
}

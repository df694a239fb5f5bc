/*
 * Checks the animal level through the same typed lines a player would give: AtDog loads level 2
 * and walks to the dog, and each test then clicks the talk, quiz, mission, trick and sound buttons
 * by object name. The results are read back from panel texts, button states, animator flags,
 * PlayerPrefs and the score on the canvas. Several tests walk on to the cat and back to compare
 * animals, and the last one saves to a temporary prefs file and reloads it twice.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Game;

public class AnimalTests
{
    // The animal level, walked up to the dog; with the bone picked up first if asked.
    static Game AtDog(bool bone = false, string prefs = null)
    {
        // Level(2) starts a game, presses Play and walks back through the portal, so the player
        // starts at the animal level's spawn point.
        var game = Level(2, prefs);
        // The bone is in reach at the spawn point, so G picks it up before the walk and it is
        // carried to the dog.
        if (bone) game.Do("G");
        // Forward is held for a wait of 70 and then released, so the player stops within talking
        // range of the dog.
        game.Do("Vertical=1 wait:70", "Vertical=0");
        return game;
    }

    /// <summary>
    /// Compared with Assert.Equal, so the trailing space is part of the expected text.
    /// </summary>
    const string Congrats = "Congrats, you answered all of them :) ";
    /// <summary>
    /// The correct answers to the dog's three questions, in the order they are asked.
    /// </summary>
    static readonly string[] DogAnswers = { "click:Four", "click:Bones", "click:Woof" };

    [Fact]
    public void TalkingShowsTheSentencesUnlocksTheQuizAndStoppingSaves()
    {
        var game = AtDog();
        Assert.Equal("Press 'E' to talk to Rex the dog", Text("HintText"));
        // E opens the dialogue at its first sentence, with the quiz still locked.
        game.Do("E");
        Assert.Equal("Rex the dog", Text("DialogueName"));
        Assert.Equal("Woof! I am Rex.", Text("DialogueText"));
        Assert.False(Get<Button>("QuizButton").interactable);
        // Two Next clicks reach the third and last sentence, and a third Next closes the panel and
        // unlocks the quiz.
        game.Do("click:NextButton", "click:NextButton");
        Assert.Equal("Bring me a bone and I will be your friend!", Text("DialogueText"));
        game.Do("click:NextButton");
        Assert.False(Shown("DialoguePanel"));
        Assert.True(Get<Button>("QuizButton").interactable);
        // E while talking closes the talk buttons, and that stop writes 1 under the key "Dog".
        game.Do("E");
        Assert.False(Shown("TalkButtons"));
        Assert.Equal(1, PlayerPrefs.GetInt("Dog"));
    }

    [Fact]
    public void QuizAsksOneByOneAndAWrongAnswerKeepsTheQuestion()
    {
        var game = AtDog();
        // Three Next clicks end the dialogue, which the quiz button needs before it opens.
        game.Do("E", "click:NextButton", "click:NextButton", "click:NextButton", "click:QuizButton");
        Assert.Equal("Rex the dog", Text("QuizName"));
        Assert.Equal("How many legs does a dog have?", Text("QuizQuestion"));
        Assert.Equal("Six", Text("Answer3Label"));
        game.Do("click:Two");
        // A wrong answer plays the panel's WrongAnswer animation and leaves the same question up.
        Assert.Equal("WrongAnswer", Get<Animator>("QuizPanel").state);
        Assert.Equal("How many legs does a dog have?", Text("QuizQuestion"));
        game.Do("click:Four");
        Assert.Equal("What do dogs like to chew?", Text("QuizQuestion"));
        // After part of the cat's quiz, the dog's goes on at its first unanswered question.
        game.Do("E", "Vertical=1 wait:120", "Vertical=0", "E", "click:NextButton", "click:NextButton", "click:QuizButton", "click:Milk");
        // Back at the dog, the quiz opens without the dialogue again because it stays unlocked.
        game.Do("E", "Vertical=-1 wait:120", "Vertical=0", "E", "click:QuizButton");
        Assert.Equal("What do dogs like to chew?", Text("QuizQuestion"));
        game.Do("click:Bones", "click:Woof");
        Assert.Equal(Congrats, Text("QuizQuestion"));
        Assert.False(Shown("Answer1"));
        // The dog's three answers pay 10 in all, and the cat's single answer adds nothing, since
        // the score is still 10.
        Assert.Equal(10, Score);
    }

    [Fact]
    public void QuizIsLockedUntilTheDialogueEndsAndPaysItsTenPointsOnce()
    {
        var game = AtDog();
        // Before the dialogue ends, clicking the quiz button leaves the quiz panel hidden.
        game.Do("E", "click:QuizButton");
        Assert.False(Shown("QuizPanel"));
        game.Do("click:NextButton", "click:NextButton", "click:NextButton", "click:QuizButton");
        game.Do(DogAnswers);
        // After the quiz is done, it opens again at the congratulation and the score does not rise
        // a second time.
        game.Do("click:Missions", "click:QuizButton", "wait:5");
        Assert.Equal(Congrats, Text("QuizQuestion"));
        Assert.Equal(10, Score);
    }

    [Fact]
    public void AcceptedFoodMissionCompletesWhenTheBoneReachesTheBowl()
    {
        var game = AtDog(bone: true);
        // The pickup text still names the bone carried from the spawn point.
        Assert.Equal("Picked up Bone", Text("PickText"));
        game.Do("E", "click:Missions");
        Assert.Equal("FeedRex", Text("MissionName"));
        Assert.Equal("20Points", Text("MissionPoints"));
        // The bowl's renderer is off until the mission is accepted.
        Assert.False(Get<MeshRenderer>("FoodBowl").enabled);
        game.Do("click:AcceptMission");
        Assert.Equal("Current mission : FeedRex", Text("MissionText"));
        Assert.True(Shown("DeclineMission"));
        Assert.True(Get<MeshRenderer>("FoodBowl").enabled);
        // E closes the talk, and 40 more forward waits bring the carried bone to the bowl, which
        // removes the bone, hides the mission text and pays 20 points.
        game.Do("E", "Vertical=1 wait:40", "Vertical=0");
        Assert.Null(Find("Bone"));
        Assert.False(Shown("MissionText"));
        Assert.Equal(20, Score);
        // Walking back 20 to the dog and opening the missions shows the mission as done with its
        // accept button hidden.
        game.Do("Vertical=-1 wait:20", "Vertical=0", "E", "click:Missions");
        Assert.Equal("Mission Done", Text("MissionState"));
        Assert.False(Shown("AcceptMission"));
    }

    [Fact]
    public void FoodMissionCompletesOnceAndOnlyItselfWithNoErrorAfterIt()
    {
        var game = AtDog(bone: true);
        // Paging to the next mission after accepting FeedRex leaves FeedRex as the active one,
        // which the bone then completes.
        game.Do("E", "click:Missions", "click:AcceptMission", "click:NextMission", "E", "Vertical=1 wait:40", "Vertical=0");
        var log = new StringWriter();
        // Standard error is caught while the game runs 20 more waits, so any exception text
        // written there shows in the log.
        System.Console.SetError(log);
        try { game.Do("wait:20"); }
        finally { System.Console.SetError(new StreamWriter(System.Console.OpenStandardError()) { AutoFlush = true }); }
        Assert.Equal(20, Score);
        Assert.DoesNotContain("Exception", log.ToString());
        // The second mission, WalkRex, stays incomplete after the bone finished the first.
        Assert.False(Get<AnimalTrigger>("Dog").missions[1].completed);
    }

    [Fact]
    public void MissionPagesStopAtTheEndsAndDeclineClearsTheMission()
    {
        var game = AtDog();
        // PrevMission on the first page stays on FeedRex.
        game.Do("E", "click:Missions", "click:PrevMission");
        Assert.Equal("FeedRex", Text("MissionName"));
        // Two Next clicks still show WalkRex, so the pages stop at it as the last.
        game.Do("click:NextMission", "click:NextMission");
        Assert.Equal("WalkRex", Text("MissionName"));
        game.Do("click:AcceptMission");
        Assert.Equal("Current mission : WalkRex", Text("MissionText"));
        game.Do("click:DeclineMission");
        Assert.False(Shown("MissionText"));
        Assert.True(Shown("AcceptMission"));
    }

    [Fact]
    public void TricksSetTheAnimalsAnimatorAndATrickItLacksIsOff()
    {
        var game = AtDog();
        var dog = Get<Animator>("Dog");
        // Each trick button sets its own animator bool and clears the one set before it.
        game.Do("E", "click:Tricks", "click:WalkTrick");
        Assert.True(dog.GetBool("Walk"));
        game.Do("click:ActionTrick");
        Assert.True(dog.GetBool("Sit") && !dog.GetBool("Walk"));
        game.Do("click:DieTrick");
        Assert.True(dog.GetBool("PlayDead") && !dog.GetBool("Sit"));
        game.Do("click:IdleTrick");
        Assert.True(dog.GetBool("Idle") && !dog.GetBool("PlayDead"));

        // At the cat, Action is off while Walk stays on, so each animal enables only the tricks it
        // has.
        game.Do("E", "Vertical=1 wait:120", "Vertical=0", "E", "click:Tricks");
        Assert.False(Get<Button>("ActionTrick").interactable);
        Assert.True(Get<Button>("WalkTrick").interactable);
    }

    [Fact]
    public void SoundsPlayOneOfTheAnimalsClipsAndAnAnimalWithNoneHasTheButtonOff()
    {
        var game = AtDog();
        game.Do("E", "click:Sounds");
        var source = Get<AudioSource>("Dog");
        Assert.True(source.isPlaying);
        // The test accepts either of the dog's two clip names.
        Assert.Contains(source.clip.name, new[] { "Bark", "Growl" });

        game.Do("E", "Vertical=1 wait:120", "Vertical=0", "E");
        // EndsWith checks only that the hint names the cat, at whose talk buttons Sounds is off.
        Assert.EndsWith("Misty the cat", Text("HintText"));
        Assert.False(Get<Button>("Sounds").interactable);
    }

    [Fact]
    public void ProgressComesBackWhenTheLevelLoadsAgainAndInANewRun()
    {
        // The temporary name's file is deleted so the game starts as a first run with that path as
        // its prefs file.
        string prefs = Path.GetTempFileName();
        File.Delete(prefs);
        var game = AtDog(bone: true, prefs);
        game.Do("E", "click:NextButton", "click:NextButton", "click:NextButton", "click:QuizButton");
        game.Do(DogAnswers);
        // Quiz 10 plus mission 20 gives 30; the last two presses of E open and close the talk so
        // that its stop saves.
        game.Do("click:Missions", "click:AcceptMission", "E", "Vertical=1 wait:40", "Vertical=-1 wait:20", "Vertical=0", "E", "E");
        Assert.Equal(30, Score);

        // Back through the portal to the main level, and through its portal to the animal level.
        game.Portal().Portal().Do("Vertical=1 wait:70", "Vertical=0");
        AssertDogProgress(game);

        // quit ends this run; a new Game on the same prefs file then starts again from the menu.
        game.Do("quit");
        game = AtDog(prefs: prefs);
        AssertDogProgress(game);
        File.Delete(prefs);
    }

    /// <summary>
    /// Checks that the dog, the score of 30, the unlocked and finished quiz and the done mission
    /// all came back.
    /// </summary>
    static void AssertDogProgress(Game game)
    {
        Assert.NotNull(Find("Dog"));
        Assert.Equal(30, Score);
        game.Do("E");
        Assert.True(Get<Button>("QuizButton").interactable);
        game.Do("click:QuizButton");
        Assert.Equal(Congrats, Text("QuizQuestion"));
        game.Do("click:Missions");
        Assert.Equal("Mission Done", Text("MissionState"));
    }
}

/*
 * Coordinates the player's dealings with the character in range. It tracks progress in three lists
 * of tags and mission names and keeps a score saved to PlayerPrefs under "score". It switches the
 * dialogue, quiz, mission and tricks panels so that one is shown at a time, and hands each panel
 * its data. Every frame, Update copies saved progress onto the current character's AnimalTrigger
 * and onto the missions, sets the sound and quiz buttons, and opens or closes a conversation on
 * Use. It relies on inTrigger, currentlyTalkingTo, dialogue and quiz describing that character.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PlayerManager : MonoBehaviour
{
    [Header("Save Stuff")]
    public List<string> finishedTalkingTo;
    public List<string> finishedQuizes;
    public List<string> finishedMissions;
    [Header("Other stuff")]
    public GameObject Player;
    public string talkingTo;
    public bool inTrigger = false;
    public mission[] missions;
    public mission CurrentMission;
    public Dialogue dialogue;
    public Quiz[] quiz;
    /// <summary>
    /// Loaded from PlayerPrefs in Start and written back after each award, so the total carries
    /// over between sessions.
    /// </summary>
    public int Score;
    [Header("Panels")]
    public GameObject readAboutPanel;
    public GameObject pauseMenu;
    public GameObject TricksSystem;
    public GameObject DialogueSystem;
    public GameObject QuizSystem;
    public GameObject MissionSystem;
    public GameObject UI;
    public GameObject Buttons;
    public Text uiText;
    /// <summary>
    /// Whether a conversation opened with Use is in progress; Update mirrors it onto
    /// playerController.isTalking, which stops the player's movement.
    /// </summary>
    private bool isTalking = false;

    [Header("Buttons")]
    public Button soundsBt;
    public Button quizBt;

    public bool acceptedMission;
    public bool isInReadingPanel;
    [Header("...............")]
    public Text missionsText;
    public Text scoreUi;
    public GameObject currentlyTalkingTo;
    private void Start()
    {
        readAboutPanel.SetActive(false);
        TricksSystem.SetActive(false);
        quizBt.interactable = false;
        missionsText.gameObject.SetActive(false);
        DialogueSystem.SetActive(false);
        QuizSystem.SetActive(false);
        MissionSystem.SetActive(false);
        Buttons.SetActive(false);
        uiText.gameObject.SetActive(false);
        Score = PlayerPrefs.GetInt("score", 0);
        quizBt.interactable = false;
    }

    private void Update()
    {
        scoreUi.text = Score.ToString();
        // A zero completion score hides the mission text; when CurrentMission is null, as after
        // completeMission, the access throws and the catch hides it the same way. The
        // acceptedMission check further down can show it again in the same frame.
        try
        {
            if (CurrentMission.CompletionScore == 0)
            {
                missionsText.gameObject.SetActive(false);
            }
        }
        catch (System.NullReferenceException)
        {
            missionsText.gameObject.SetActive(false);
        }
        
        
        // readElement sets isInReadingPanel and stops time, so all input handling below is skipped
        // while an entry is being read.
        if(isInReadingPanel == false)
        {
            if (Input.GetKeyDown(KeyCode.Escape) && this.pauseMenu.activeSelf == false)
            {
                pauseGame();
            }
            if(currentlyTalkingTo != null)
            {
                // Progress is reapplied from the saved lists every frame, so flags recorded by
                // name or tag reach the missions and the character with no other hook.
                foreach (var item in missions)
                {
                    if (finishedMissions.Contains(item.name)) item.completed = true;
                }
                // A character's quiz counts as done when its tag is in finishedQuizes; every entry
                // of quiz is then marked answered.
                if (finishedQuizes.Contains(currentlyTalkingTo.tag))
                {
                    foreach (var item in quiz)
                    {
                        item.answered = true;
                    }
                    currentlyTalkingTo.GetComponent<AnimalTrigger>().quizFinished = true;
                }
                // The sound button is enabled only when the character has at least one clip, so
                // triggerSound's random index has something to pick.
                if (currentlyTalkingTo.GetComponent<AnimalTrigger>().animalSounds.Length == 0)
                {
                    soundsBt.interactable = false;
                }
                else
                {
                    soundsBt.interactable = true;
                }
                // The quiz button unlocks once the dialogue is done, whether the character's own
                // flag says so or its tag is in the saved list; Update does not lock it again.
                if (currentlyTalkingTo.GetComponent<AnimalTrigger>().finishedTalkingTo) quizBt.interactable = true;
                if (finishedTalkingTo.Contains(currentlyTalkingTo.tag))
                {
                    currentlyTalkingTo.GetComponent<AnimalTrigger>().finishedTalkingTo = true;
                    quizBt.interactable = true;
                }
            }
            if (inTrigger == true)
            {
                uiText.gameObject.SetActive(true);
                talkingTo = dialogue.NpcName;
                UI.SetActive(true);
                if (isTalking == true)
                {
                    uiText.text = "Press 'E' to stop talking to " + talkingTo;
                }
                else
                {
                    uiText.text = "Press 'E' to talk to " + talkingTo;
                }
                if (Input.GetButtonDown("Use"))
                {
                    if (isTalking == false)
                    {
                        // Setting the controller's flag makes its next physics step free the
                        // cursor and skip movement.
                        Player.GetComponent<playerController>().isTalking = true;
                        TriggerDialogue();
                        isTalking = true;
                        Buttons.SetActive(true);
                    }
                    else
                    {
                        // Closing saves through the SaveLoad component on this object before the
                        // conversation state is reset, then hides every panel.
                        GetComponent<SaveLoad>().saveGame();
                        isTalking = false;
                        Player.GetComponent<playerController>().isTalking = false;
                        StopDialogue();
                        MissionSystem.SetActive(false);
                        QuizSystem.SetActive(false);
                        Buttons.SetActive(false);
                        DialogueSystem.SetActive(false);
                        TricksSystem.SetActive(false);
                    }
                }
            }
            else
            {
                // Outside the trigger the player is released every frame; an open conversation is
                // ended, but only the dialogue and the buttons are closed here.
                Player.GetComponent<playerController>().isTalking = false;
                uiText.gameObject.SetActive(false);
                if (isTalking == true)
                {
                    isTalking = false;
                    StopDialogue();
                    Buttons.SetActive(false);
                }
            }
            if (acceptedMission == true)
            {
                missionsText.gameObject.SetActive(true);
                missionsText.text = "Current mission : " + CurrentMission.name;
            }
            
        }        
    }
    /// <summary>
    /// Awards 10 points when PlayerPrefs holds no string, or "0", under the entry's name; this
    /// method only reads that key. It then stops game time, hands the entry to the ReadingPanel and
    /// opens it.
    /// </summary>
    public void readElement(notebookElement el)
    {
        if (PlayerPrefs.GetString(el.name, "0") == "0")
        {
            Score += 10;
            PlayerPrefs.SetInt("score", GetComponent<PlayerManager>().Score);
            PlayerPrefs.Save();
        }
        Time.timeScale = 0;
        readAboutPanel.GetComponent<ReadingPanel>().el = el;
        readAboutPanel.SetActive(true);
        isInReadingPanel = true;
    }
    void pauseGame()
    {
        Time.timeScale = 0;
        this.pauseMenu.SetActive(true);
    }
    /// <summary>
    /// Adds the mission's CompletionScore, saves the score, records the mission's name so Update
    /// marks it completed, and tells MissionManager. CurrentMission is cleared last because the
    /// earlier steps read it.
    /// </summary>
    public void completeMission()
    {
        Score += CurrentMission.CompletionScore;
        PlayerPrefs.SetInt("score", GetComponent<PlayerManager>().Score);
        PlayerPrefs.Save();
        scoreUi.text = Score.ToString();
        finishedMissions.Add(CurrentMission.name);
        MissionSystem.GetComponent<MissionManager>().CompleteMission();
        missionsText.gameObject.SetActive(false);
        CurrentMission = null;
    }
    /// <summary>
    /// Records the character's tag so Update keeps its quiz marked finished, and awards a fixed 10
    /// points, saved at once.
    /// </summary>
    public void finishedQuiz()
    {
        finishedQuizes.Add(currentlyTalkingTo.tag);
        currentlyTalkingTo.GetComponent<AnimalTrigger>().quizFinished = true;
        Score += 10;
        PlayerPrefs.SetInt("score", GetComponent<PlayerManager>().Score);
        PlayerPrefs.Save();
    }
    /// <summary>
    /// Shows only the mission panel and gives MissionManager this same missions array, so the
    /// completed flags that Update sets are visible to it.
    /// </summary>
    public void TriggerMissions()
    {
        TricksSystem.SetActive(false);
        MissionSystem.SetActive(true);
        MissionSystem.GetComponent<MissionManager>().missions = this.missions;
        QuizSystem.SetActive(false);
        DialogueSystem.SetActive(false);
    }
    /// <summary>
    /// Shows only the dialogue panel; DialogueManager receives the current character before
    /// StartDialogue runs with this manager's dialogue.
    /// </summary>
    public void TriggerDialogue()
    {
        TricksSystem.SetActive(false);
        DialogueSystem.SetActive(true);
        QuizSystem.SetActive(false);
        MissionSystem.SetActive(false);
        FindObjectOfType<DialogueManager>().currentlyTalkingTo = currentlyTalkingTo;
        FindObjectOfType<DialogueManager>().StartDialogue(dialogue);
    }
    /// <summary>
    /// Marks the current character as talked to; the Contains check keeps each tag once in
    /// finishedTalkingTo, which Update uses to unlock the quiz button.
    /// </summary>
    public void finishedDialogue()
    {
        if (!finishedTalkingTo.Contains(currentlyTalkingTo.tag))
        {
            currentlyTalkingTo.GetComponent<AnimalTrigger>().finishedTalkingTo = true;
            finishedTalkingTo.Add(currentlyTalkingTo.tag);
        }
        
    }
    /// <summary>
    /// Shows only the tricks panel and copies the character's Animator and its idle, action, die
    /// and walk state names into TricksManager.
    /// </summary>
    public void TriggerTricks()
    {
        TricksSystem.SetActive(true);
        DialogueSystem.SetActive(false);
        QuizSystem.SetActive(false);
        MissionSystem.SetActive(false);
        FindObjectOfType<TricksManager>().anim = currentlyTalkingTo.GetComponent<AnimalTrigger>().anim;
        FindObjectOfType<TricksManager>().idle = currentlyTalkingTo.GetComponent<AnimalTrigger>().idleName;
        FindObjectOfType<TricksManager>().action = currentlyTalkingTo.GetComponent<AnimalTrigger>().actionName;
        FindObjectOfType<TricksManager>().dead = currentlyTalkingTo.GetComponent<AnimalTrigger>().dieName;
        FindObjectOfType<TricksManager>().walk = currentlyTalkingTo.GetComponent<AnimalTrigger>().walkName;
    }
    public void triggerSound()
    {
        if (currentlyTalkingTo.GetComponent<AnimalTrigger>().animalSounds != null)
        {
            // Random.Range with int arguments excludes the maximum, so three clips give an index
            // of 0, 1 or 2; the clip plays once on the AudioSource found on the object or its
            // parents.
            currentlyTalkingTo.GetComponentInParent<AudioSource>().clip = currentlyTalkingTo.GetComponent<AnimalTrigger>().animalSounds[Random.Range(0, currentlyTalkingTo.GetComponent<AnimalTrigger>().animalSounds.Length)];
            currentlyTalkingTo.GetComponentInParent<AudioSource>().loop = false;
            currentlyTalkingTo.GetComponentInParent<AudioSource>().Play();
        }
    }
    public void StopDialogue()
    {
        DialogueSystem.GetComponent<DialogueManager>().EndDialogue();
    }
    public void SkipCurrentSentence()
    {
        FindObjectOfType<DialogueManager>().DisplayNextSentence();
    }
    /// <summary>
    /// Shows the quiz panel and resets the QuizManager's index before giving it the quiz and the
    /// name in talkingTo, then starts it.
    /// </summary>
    public void TriggerQuiz()
    {
        DialogueSystem.SetActive(false);
        QuizSystem.SetActive(true);
        MissionSystem.SetActive(false);
        QuizSystem.GetComponent<QuizManager>().resetIndex();
        QuizSystem.GetComponent<QuizManager>().animalName = talkingTo;
        FindObjectOfType<QuizManager>().quiz = quiz;
        FindObjectOfType<QuizManager>().StartQuiz();
    }

}

using UnityEngine;

/// <summary>
/// On each animal, whose tag is its name. When the player walks in, hands its dialogue, quiz and
/// missions to PlayerManager; the names are the animal's animator parameters for its tricks,
/// "None" for a trick it lacks.
/// </summary>
public class AnimalTrigger : MonoBehaviour
{
    public Dialogue dialogue;
    public Quiz[] quiz;
    public mission[] missions;
    public AudioClip[] animalSounds;

    [Header("Tricks")]
    public Animator anim;
    public string idleName;
    public string actionName;
    public string dieName;
    public string walkName;

    [Header("Progress")]
    public bool finishedTalkingTo;
    public bool quizFinished;

    private void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            PlayerManager playerManager = FindObjectOfType<PlayerManager>();
            playerManager.dialogue = dialogue;
            playerManager.quiz = quiz;
            playerManager.missions = missions;
            playerManager.currentlyTalkingTo = gameObject;
            playerManager.inTrigger = true;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        // currentlyTalkingTo stays, QuizManager still reads it.
        if (other.CompareTag("Player"))
        {
            FindObjectOfType<PlayerManager>().inTrigger = false;
        }
    }
}

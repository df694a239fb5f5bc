using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows a dialogue on its panel one sentence at a time; after the last one it tells
/// PlayerManager the dialogue is finished and closes.
/// </summary>
public class DialogueManager : MonoBehaviour
{
    public Text nameText;
    public Text dialogueText;
    public GameObject currentlyTalkingTo;

    private Queue<string> sentences = new Queue<string>();

    public void StartDialogue(Dialogue dialogue)
    {
        nameText.text = dialogue.NpcName;
        sentences.Clear();
        foreach (string sentence in dialogue.sentences)
        {
            sentences.Enqueue(sentence);
        }
        DisplayNextSentence();
    }

    public void DisplayNextSentence()
    {
        if (sentences.Count == 0)
        {
            // This unlocks the quiz button.
            GetComponentInParent<PlayerManager>().finishedDialogue();
            EndDialogue();
            return;
        }
        dialogueText.text = sentences.Dequeue();
    }

    public void EndDialogue()
    {
        sentences.Clear();
        gameObject.SetActive(false);
    }
}

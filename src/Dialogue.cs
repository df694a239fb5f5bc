using UnityEngine;

/// <summary>
/// What an animal says: its name and its sentences, shown one at a time by DialogueManager.
/// </summary>
[System.Serializable]
public class Dialogue
{
    public string NpcName;
    [TextArea(3, 10)]
    public string[] sentences;
}

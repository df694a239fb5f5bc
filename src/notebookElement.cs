/*
 * One notebook entry: its name, picture and long description text.
 */
using UnityEngine;
[System.Serializable]
public class notebookElement 
{
    public string name;
    public Sprite img;
    [TextArea(10, 15)]
    public string description;
}

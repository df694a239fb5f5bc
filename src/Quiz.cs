/*
 * One question with three answers; correctIndex names the right one as 1, 2 or 3.
 */
using UnityEngine;

[System.Serializable]
public class Quiz
{
     [TextArea(3,10)]
    public string Question;
    public string answer1;
    public string answer2;
    public string answer3;
    public int correctIndex;
    public bool answered;
}

/*
 * Gives its questions to the scene's QuizManager, rewinds it and shows the first open one.
 */
using UnityEngine;

public class QuizTrigger : MonoBehaviour
{
    public Quiz[] quiz;

    public void TriggerQuiz()
    {
        FindObjectOfType<QuizManager>().quiz = quiz;
        FindObjectOfType<QuizManager>().resetIndex();
        FindObjectOfType<QuizManager>().StartQuiz();

    }

}

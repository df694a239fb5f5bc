/*
 * Runs one quiz at a time: StartQuiz shows the question at i with three answer buttons, skipping
 * answered ones, and the select buttons check the choice. A right answer marks the question
 * answered, moves i on and shows the next; a wrong one only plays an animation. Reaching the end
 * calls finishedQuiz on the parent PlayerManager while the AnimalTrigger on currentlyTalkingTo
 * still has quizFinished false, so that object must be set whenever StartQuiz or Update runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class QuizManager : MonoBehaviour
{
    public string animalName;
    public Text NameField;
    public Text textField;
    public Button ans1;
    public Button ans2;
    public Button ans3;
    public Quiz[] quiz;
    public Animator anim;

    private int curranswer;
    int i;
    // Start is called before the first frame update
    void Start()
    {
        

    }
    public void resetIndex()
    {
        i = 0;
    }
    public void StartQuiz()
    {
        
        if (GetComponentInParent<PlayerManager>().currentlyTalkingTo.GetComponent<AnimalTrigger>().quizFinished)
        {
            textField.text = "Congrats, you answered all of them :) ";
            ans1.gameObject.SetActive(false);
            ans2.gameObject.SetActive(false);
            ans3.gameObject.SetActive(false);
        }
        else
        {
            NameField.text = animalName;

            if (i >= quiz.Length)
            {
                
                if (GetComponentInParent<PlayerManager>().currentlyTalkingTo.GetComponent<AnimalTrigger>().quizFinished == false)
                {
                    GetComponentInParent<PlayerManager>().finishedQuiz();
                }
                textField.text = "Congrats, you answered all of them :) ";
                ans1.gameObject.SetActive(false);
                ans2.gameObject.SetActive(false);
                ans3.gameObject.SetActive(false);
            }
            else
            {
                // An already answered question is skipped, and StartQuiz runs again to show the
                // next one.
                if (quiz[i].answered)
                {
                    Debug.Log("This is Answered");
                    // For three questions with only the first answered, a call at i = 0 skips to i
                    // = 1 and shows that one.
                    i++;
                    StartQuiz();
                }
                else
                {
                    textField.text = quiz[i].Question;
                    ans1.gameObject.SetActive(true);
                    ans2.gameObject.SetActive(true);
                    ans3.gameObject.SetActive(true);
                    ans1.GetComponentInChildren<Text>().text = quiz[i].answer1;
                    ans2.GetComponentInChildren<Text>().text = quiz[i].answer2;
                    ans3.GetComponentInChildren<Text>().text = quiz[i].answer3;
                    // Stored 1-based, to match select1, select2 and select3.
                    curranswer = quiz[i].correctIndex;

                }
            }

            Debug.Log("Current index is" + i);
        }

    }

    // Update is called once per frame
    void Update()
    {
        if (GetComponentInParent<PlayerManager>().currentlyTalkingTo.GetComponent<AnimalTrigger>().quizFinished == false)
        {
            // Steps past a question answered since it was shown, but stops at the last index.
            if (quiz[i].answered && i < quiz.Length - 1)
            {
                i++;
            }
        }



    }
    public void wrongAnswer()
    {
        anim.Play("WrongAnswer");

    }
    public void correctAnswer()
    {
        anim.Play("RightAnswer");
        // The flag stays on the Quiz object, so a later StartQuiz on the same array skips this
        // question.
        quiz[i].answered = true;
        i++;
        StartQuiz();
    }
    

    public void select1()
    {
        if(curranswer == 1)
        {
            correctAnswer();
        }
        else
        {
            wrongAnswer();
        }
    }
    public void select2()
    {
        if (curranswer == 2)
        {
            correctAnswer();
        }
        else
        {
            wrongAnswer();
        }
    }
    public void select3()
    {
        if (curranswer == 3)
        {
            correctAnswer();
        }
        else
        {
            wrongAnswer();
        }
    }
}

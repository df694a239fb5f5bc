/*
 * Shows one mission at a time from the missions array and lets the player accept, refuse or
 * complete it through PlayerManager. Update redraws the texts and buttons every frame from the
 * mission at index and from PlayerManager's CurrentMission, so the buttons follow state that the
 * button methods set. Refusing or completing puts nullMission in place of a real mission.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class MissionManager : MonoBehaviour
{

    public Text mName;
    public Text mDesc;
    public Text mScore;
    public Text mCompletion;
    public mission[] missions;
    public GameObject playerManager;
    public Button accept;
    public Button decline;

    /// <summary>
    /// Page index into missions, kept between 0 and missions.Length - 1 by nextMission and
    /// prevMission; Update reads missions[0] from the first frame, so the array must not be empty.
    /// </summary>
    private int index;
    public mission nullMission;
    public Animator missionsAnim;
    

    // Start is called before the first frame update
    void Start()
    {
        nullMission.name = "noMiss";
        nullMission.type = "nullMiss";

        index = 0;
        
        accept.gameObject.SetActive(true);
        decline.gameObject.SetActive(false);
       
    }

    // Update is called once per frame
    void Update()
    {
        if (missions[index].completed == true)
        {
            mCompletion.text = "Mission Done";
            missionsAnim.Play("MissionDone");
            accept.gameObject.SetActive(false);
            decline.gameObject.SetActive(false);
            
        }
        else
        {
            missionsAnim.Play("MissionNotDone");
            mCompletion.text = "Mission Not done yet";

            // mission is a class with no equality of its own, so this asks whether the player
            // holds this very array entry.
            if (playerManager.GetComponent<PlayerManager>().CurrentMission == missions[index])
            {
                accept.gameObject.SetActive(false);
                decline.gameObject.SetActive(true);
               
            }
            else
            {
                accept.gameObject.SetActive(true);
                decline.gameObject.SetActive(false);
              
            }
        
        }
        
        
        
        mName.text = missions[index].name;
        mDesc.text = missions[index].description;
        // A score of 50 shows as "50Points", with no space.
        mScore.text = missions[index].CompletionScore.ToString() + "Points";


    }

    /// <summary>
    /// Marking CurrentMission completed changes the shared array entry, which Update then shows as
    /// done; the player is then left holding nullMission.
    /// </summary>
    public void CompleteMission()
    {
        // The player's current mission, which need not be the one on the page now.
        playerManager.GetComponent<PlayerManager>().CurrentMission.completed = true;
        playerManager.GetComponent<PlayerManager>().CurrentMission = nullMission;
        playerManager.GetComponent<PlayerManager>().acceptedMission = false;
 
    }
    public void AcceptMission()
    {
        playerManager.GetComponent<PlayerManager>().CurrentMission = missions[index];
        playerManager.GetComponent<PlayerManager>().acceptedMission = true;
        
    }
    public void RefuseMission()
    {
        playerManager.GetComponent<PlayerManager>().CurrentMission = nullMission;
        playerManager.GetComponent<PlayerManager>().acceptedMission = false;
    }
    public void nextMission()
    {
        if(index<missions.Length-1)
        {
            index++;
        }
    }
    public void prevMission()
    {
        if (index > 0)
        {
            index--;
        }
    }
}
[Serializable]
public class mission
{
    public string name;
    public string description;
    public int CompletionScore;
    public string type;

    public bool completed;
}

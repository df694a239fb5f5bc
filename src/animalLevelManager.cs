/*
 * On start rebuilds the player's progress from PlayerPrefs and hands it to PlayerManager along
 * with the saved score.
 */
using System.Collections.Generic;
using UnityEngine;

public class animalLevelManager : MonoBehaviour
{
     public List<string> animalNames;
    public List<string> missionsNames;
    public GameObject player;

    public List<string> finishedTalkingTo;
    public List<string> finishedQuizes;
    public List<string> finishedMissions;
    // Start is called before the first frame update
    void Start()
    {
        foreach(var name in missionsNames)
        {
            // A mission or talked-to animal counts as done when its name holds an int above 0; a
            // quiz counts when the animal's name holds any string other than the "-1" default.
            if (PlayerPrefs.GetInt(name, -1)>0)
            {
                finishedMissions.Add(name);
            }
            
        }

        foreach (var name in animalNames)
        {
            if (PlayerPrefs.GetInt(name, -1)>0)
            {
                finishedTalkingTo.Add(name);
            }
            
        }
        foreach (var name in animalNames)
        {
            if (PlayerPrefs.GetString(name, "-1") !="-1")
            {
                finishedQuizes.Add(name);
            }

        }
        // The lists are assigned, not copied, so later additions through PlayerManager also appear
        // here.
        player.GetComponent<PlayerManager>().finishedTalkingTo = finishedTalkingTo;
        player.GetComponent<PlayerManager>().finishedQuizes = finishedQuizes;
        player.GetComponent<PlayerManager>().finishedMissions = finishedMissions;

        player.GetComponent<PlayerManager>().Score = PlayerPrefs.GetInt("score", 0);



    }

   
}

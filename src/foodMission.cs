using System;
using UnityEngine;

/// <summary>
/// Shows this food object only during a "Food" mission and completes the mission once the favourite
/// food enters its trigger.
/// </summary>
public class foodMission : MonoBehaviour
{
    public string favFood;
    public GameObject playerManager;

    bool isFoodMission;
    
    bool foodInTrigger;

    
    // Start is called before the first frame update
    void Start()
    {
        isFoodMission = false;
    }

    // Update is called once per frame
    void Update()
    {

        // CurrentMission is null at the start, so the lookup throws and the catch leaves the last
        // state, hidden at first.
        try
        {
            if (playerManager.GetComponent<PlayerManager>().CurrentMission.type.Equals("Food") == true)
            {
                isFoodMission = true;
                GetComponent<MeshRenderer>().enabled = true;
            }
            else
            {
                isFoodMission = false;
                GetComponent<MeshRenderer>().enabled = false;
            }
            //null reference sa crape log ul ca la nceput CurrentMission e null
        }
        catch (NullReferenceException)
        {
            
            
        }

        

        


        // foodInTrigger is cleared on completion, so completeMission runs once for the food
        // brought.
        if (isFoodMission == true && foodInTrigger == true)
        {
            GetComponent<MeshRenderer>().enabled = false;
            playerManager.GetComponent<PlayerManager>().completeMission();
            foodInTrigger = false;
        }
       
    }

    private void OnTriggerEnter(Collider other)
    {

        
            
           
        

        // Matches by object name; Instantiate adds "(Clone)" to spawned copies, so those would not
        // match.
        if (other.gameObject.name.Equals(favFood))
        {

            foodInTrigger = true;
            // Releases the held item before destroying it so the pickup script is not left holding
            // a destroyed object.
            FindObjectOfType<pickup>().leaveObject();
            Destroy(other.gameObject);
        }
        else
        {
            foodInTrigger = false;
        }
        
    }
}

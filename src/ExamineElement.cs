/*
 * Lets the player inspect a copy of an object while standing in this trigger: entering shows a
 * hint, P starts inspecting and a second P stops it. Starting turns on depth of field, switches
 * the camera to first person, frees the cursor and spawns the copy. Stopping undoes these and
 * destroys the copy. The isInspecting flag on the player's playerController carries the state to
 * the rest of the player.
 */
using UnityEngine;
using UnityEngine.Rendering;
using UnityEngine.Rendering.Universal;

public class ExamineElement : MonoBehaviour
{
    //Post Processing Shit
   public Volume volume;
   DepthOfField depthOfField;

    //Inspect Shit
    public GameObject objectToInspect;
    public Transform inspectPosition;

    //Player Stuff
    public GameObject hintCanvas;
    public GameObject player;
    public bool isInTrigger;
    public bool isInspecting;
    public Vector3 offsetPos;
    public Quaternion offsetRot;
    

    GameObject spawnedObj;


    // Start is called before the first frame update
    void Start()
    {
        // The Volume's profile must hold a Depth Of Field override, since Start switches it off at
        // once and the inspect methods toggle it.
        volume.profile.TryGet(out depthOfField);
        depthOfField.active = false;
    }

    // Update is called once per frame
    void Update()
    {
        if(isInTrigger)
        {
            if(Input.GetKeyDown(KeyCode.P) && isInspecting == false)
            {
                hintCanvas.SetActive(false);
                startInspecting();
                isInspecting = !isInspecting;
                
    
                // Without this return the second check would see the same P press and stop the
                // inspection in the same frame.
                return;
            }
            if (Input.GetKeyDown(KeyCode.P))
            {
                hintCanvas.SetActive(true);
                stopInspecting();
                isInspecting = !isInspecting;

             
            }
        }
    }

    void startInspecting()
    {
        depthOfField.active = true;
        if (player.GetComponentInChildren<CameraController>().isInFps == false)
        {
            player.GetComponentInChildren<CameraController>().isInFps = true;
        }
        player.GetComponentInChildren<playerController>().isInspecting = true;
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;

        // A destroyed copy compares equal to null, so each new inspection spawns a fresh one.
        if(spawnedObj == null)
        {
            spawnedObj = Instantiate(objectToInspect, inspectPosition.position + offsetPos, Quaternion.identity);

            spawnedObj.transform.rotation = offsetRot;
        }

        
    }

    void stopInspecting()
    {
        depthOfField.active= false;
        Cursor.lockState = CursorLockMode.Locked;
        Cursor.visible = false;

        Destroy(spawnedObj);

        player.GetComponentInChildren<playerController>().isInspecting = false;
    }

   
    private void OnTriggerEnter(Collider other)
    {
        if(other.CompareTag("Player"))
        {
            hintCanvas.SetActive(true);
            isInTrigger = true;
            
        }
    }
    private void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("Player"))
        {
            hintCanvas.SetActive(false);
            isInTrigger = false;
        }
    }
}

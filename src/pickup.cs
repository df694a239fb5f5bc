/*
 * Highlights an object tagged "pickable" that a ray from startPosition hits within ForwardDistance
 * and shows HintText; on Grab it makes the object kinematic and parents it so it moves with the
 * player. LateUpdate first handles Grab for the current selection, dropping it through leaveObject
 * if held, and then casts the ray to select. A new object is selected only when none is already
 * selected.
 */
using UnityEngine;
using UnityEngine.UI;

public class pickup : MonoBehaviour
{
    public Text pickText;
    public string HintText;
    public GameObject player;
    public GameObject startPosition;
    public GameObject cam;

    [Header("SphereCast Parameters")]
    public float ForwardDistance;
    public float SphereRadius;

    [Header("Material Change")]
    public Material MatChange;

    [Header("text")]
    bool holding;
    Quaternion rot;
    GameObject Selected;
   
    /// <summary>
    /// Material the selection had before MatChange was applied; restored when the selection is
    /// cleared.
    /// </summary>
    Material OriginalMat = null;
    
    void Start()
    {
        pickText.gameObject.SetActive(false);

    }

    void Update()
    {
       
    }

    private void LateUpdate()
    {
        if (Input.GetButtonDown("Grab") && Selected != null)
        {
            Debug.Log("Grab button clicked");

            Debug.Log("clicked");
            if (holding)
            {
                leaveObject();
            }
            else
            {
                // Kinematic so physics no longer moves it while parented.
                Selected.GetComponent<Rigidbody>().isKinematic = true;
                Selected.transform.parent = player.transform;
                pickText.text = "Picked up " + Selected.name;

                holding = !holding;
            }
        }

        RaycastHit hit;
      
     
        if (Physics.Raycast(startPosition.transform.position, startPosition.transform.forward, out hit, ForwardDistance))
        {
            if (hit.transform.tag == "pickable" && Selected == null)
            {
                pickText.gameObject.SetActive(true);
                pickText.text = HintText;
                
                    Selected = hit.transform.gameObject;

                    OriginalMat = Selected.GetComponent<Renderer>().material;
                    Debug.Log(OriginalMat);
                    Selected.GetComponent<Renderer>().material = MatChange;
                    // A Grab in the frame of selection is not seen above, since Selected was still
                    // null there; it is handled here instead and parents the object to
                    // startPosition rather than to player.
                    if (Input.GetButtonDown("Grab"))
                    {
                        Debug.Log("Grab button clicked");

                        Debug.Log("clicked");
                        if (holding)
                        {
                            Selected.transform.parent = null;
                            holding = !holding;
                        }
                        else
                        {
                            Selected.GetComponent<Rigidbody>().isKinematic = true;
                            Selected.transform.parent = startPosition.transform;

                            holding = !holding;
                        }
                    }
                
                Debug.Log("holding : " + holding);
               
                // Returning keeps the clearing below from undoing a fresh selection.
                return;
                
            }
            
        }
        // When the ray misses or is off the selected object, the selection and highlight are
        // cleared, but only when nothing is being held.
        if (hit.collider == null || hit.transform.gameObject != Selected)
        {
            if(Selected != null && holding == false)
            {
                pickText.gameObject.SetActive(false);
                Selected.GetComponent<Renderer>().material = OriginalMat;
                Selected.transform.parent = null;
                Selected = null;
                holding = false;
            }
            
        }
    }

    /// <summary>
    /// Restores physics and unparents; Selected remains set, so LateUpdate clears the highlight
    /// once the ray is off the object.
    /// </summary>
    public void leaveObject()
    {

        Selected.GetComponent<Rigidbody>().isKinematic = false;
        Selected.transform.parent = null;
        holding = !holding;
        pickText.text = "";
    }
           
}

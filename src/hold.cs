/*
 * Lets the player pick up, carry, push and throw rigidbodies tagged "Pickable" that a ray along
 * this object's forward finds within Distance. Each Update first undoes last frame's highlight,
 * highlights what is in view, and handles Throw and Grab. It then applies the holding state: a
 * held Item is parented to TempParent with its velocities zeroed, and a released one is unparented
 * with gravity back on. Push inputs add forces to Item whether or not it is held. When Animate is
 * set, ParentToAnimate also moves back and forth along its local z.
 */
using UnityEngine;

public class hold : MonoBehaviour
{
    [Header("Forces")]
    public float PushForce = 50.0f;
    public float ThrowForce = 600.0f;
    public bool CanHold = true;
    [Header("Other Values")]
    public float WaitTime = 0.5f;
    public float Distance = 2f;
    /// <summary>
    /// Direction of the Animate movement, flipped at either end of its range.
    /// </summary>
    private bool ForwardAnimeBool = true;

    [Header("Animations")]
    public bool Animate;
    public float Epsilon;
    public GameObject ParentToAnimate;

    public float MinBackwards;
    public float MaxForwards;

    public float TranslateSpeed;
    public float RotateSpeed;

    [Header("Materials")]
    public Material SelectionMaterial;
    /// <summary>
    /// Material of the highlighted body, put back at the start of the next Update.
    /// </summary>
    Material DefaultMaterial;

    [Header("Bools")]
    public bool paused;

    public bool IsHolding;

    public GameObject TempParent;


    Rigidbody Selected;
    public GameObject Cam;
    Vector3 ObjectPos;
    /// <summary>
    /// The held item, or else the last Pickable looked at while nothing was held.
    /// </summary>
    GameObject Item;

    
    void Start()
    {
        IsHolding = false;
    }

   
    void Update()
    {
        Debug.Log("Position : " + ParentToAnimate.transform.position);
        Debug.Log("LocalPosition : " + ParentToAnimate.transform.localPosition);
            if (Animate)
            {
                // Both targets sit a fixed offset from the current position, so each Lerp moves
                // MaxForwards or MinBackwards times TranslateSpeed per second: with MaxForwards 1,
                // TranslateSpeed 2 and a 0.02 s frame, z grows by 0.04.
                Vector3 Forwards = new Vector3(ParentToAnimate.transform.localPosition.x, ParentToAnimate.transform.localPosition.y, ParentToAnimate.transform.localPosition.z + MaxForwards);
                Vector3 Backwards = new Vector3(ParentToAnimate.transform.localPosition.x, ParentToAnimate.transform.localPosition.y, ParentToAnimate.transform.localPosition.z - MinBackwards);


            
                Debug.Log(ForwardAnimeBool);
                // The ends are tested against local z itself: MaxForwards minus Epsilon going
                // forward, MinBackwards plus Epsilon going back.
                if (ParentToAnimate.transform.localPosition.z >= MaxForwards - Epsilon)
                {
                    ForwardAnimeBool = false;
                }
                if (ParentToAnimate.transform.localPosition.z <= MinBackwards + Epsilon)
                {
                    ForwardAnimeBool = true;
                }

                if(ForwardAnimeBool)
                {
                ParentToAnimate.transform.localPosition = Vector3.Lerp(ParentToAnimate.transform.localPosition, Forwards, TranslateSpeed * Time.deltaTime);

                }
                else
                {
                ParentToAnimate.transform.localPosition = Vector3.Lerp(ParentToAnimate.transform.localPosition, Backwards, TranslateSpeed * Time.deltaTime);

                }
            }

        if (Selected != null)
        {
            Selected.GetComponent<Renderer>().material = DefaultMaterial;
            Selected = null;
        }

        if (Physics.Raycast(transform.position, transform.forward, out RaycastHit Hit, Distance))
        {
            if (Hit.transform.tag == "Pickable")
            {
                // While an item is held it stays the Item; another one looked at is only
                // highlighted.
                if (!IsHolding) Item = Hit.rigidbody.gameObject;
                DefaultMaterial = Hit.rigidbody.GetComponent<Renderer>().material;
                Selected = Hit.rigidbody;
                Selected.GetComponent<Renderer>().material = SelectionMaterial;
            }
        }
        // Throw and drop run before the new grab raycast; grab is read before the drop, so the
        // Grab press that drops the item cannot pick it up again below.
        if (Input.GetButtonDown("Throw") && IsHolding) ThrowItem();
        bool grab = Input.GetButtonDown("Grab") && !IsHolding;
        if (Input.GetButtonDown("Grab") && IsHolding) DropObject();

        if (Input.GetButton("ForcePushUp")) PushUpDown(1.0f);
        if (Input.GetButton("ForcePushDown")) PushUpDown(-1.0f);


        if (grab && Physics.Raycast(transform.position, transform.forward, out RaycastHit hit, Distance))
        {
            if (hit.rigidbody != null && hit.rigidbody.tag == "Pickable")
            {
                Item = hit.rigidbody.gameObject;

                // grab requires IsHolding to be false, so this branch picks the item up.
                if (IsHolding) DropObject();
                else PickUpObject();
            }
            else
            {
                Debug.Log("Other object");
            }
        }

        // Applied every frame; zeroing the velocities leaves the held item to move only with
        // TempParent.
        if (Item != null)
        {
            if (IsHolding)
            {
                Item.GetComponent<Rigidbody>().velocity = Vector3.zero;
                Item.GetComponent<Rigidbody>().angularVelocity = Vector3.zero;
                Item.transform.SetParent(TempParent.transform);
            }
            else
            {
                ObjectPos = Item.transform.position;
                Item.transform.SetParent(null);

                Item.GetComponent<Rigidbody>().useGravity = true;
                Item.transform.position = ObjectPos;
            }

            if (Input.GetAxis("PushVertical") != 0)
            {
                Item.GetComponent<Rigidbody>().AddForce(transform.forward * Input.GetAxis("PushVertical") * PushForce);
            }
            if (Input.GetAxis("PushHorizontal") != 0)
            {
                Item.GetComponent<Rigidbody>().AddForce(transform.right * Input.GetAxis("PushHorizontal") * PushForce);
            }
        }
    }

    /// <summary>
    /// Gravity is turned off so the parented item does not fall; Update zeroes its velocities while
    /// it is held.
    /// </summary>
    void PickUpObject()
    {
        IsHolding = true;
        Item.GetComponent<Rigidbody>().useGravity = false;
        Item.GetComponent<Rigidbody>().detectCollisions = true;
    }
    void DropObject()
    {
        IsHolding = false;
    }
    public void ThrowItem()
    {
        // Dropping first lets the next Update unparent the item and restore gravity. The force
        // acts in one physics step: with mass 1 and a 0.02 s step, 600 adds about 12 m/s.
        DropObject();
        Item.GetComponent<Rigidbody>().AddForce(transform.forward * ThrowForce);
    }
    /// <summary>
    /// Called each frame a push button is held; ignored while paused or when there is no Item.
    /// </summary>
    void PushUpDown(float x)
    {
        if (paused || Item == null)
        {
            return;
        }
        Item.GetComponent<Rigidbody>().AddForce(transform.up * PushForce * x);
    }
}

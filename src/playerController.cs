/*
 * Moves a Rigidbody character from input and drives its Animator. Update only records jump and run
 * presses. FixedUpdate consumes them, starts a delayed jump, and pushes the body toward a forward
 * velocity set by walk or run speed, adding strafing as a force. isInspecting halts all of this,
 * and isTalking frees the cursor and skips movement.
 */
using UnityEngine;

public class playerController : MonoBehaviour {

    public float jumpForce = 5.0f;
    public float sideSpeed = 100.0f;
    public float walkSpeed = 5.0f;
    public float runSpeed = 10.0f;
    public float gravity = 10.0f;
    /// <summary>
    /// Largest change to the x or z velocity applied in one physics step.
    /// </summary>
    public float maxVelocityChange = 10.0f;
    public bool canJump = true;
    public float jumpHeight = 2.0f;
    public bool isInspecting = false;
    public float RotateSpeed = 50f;
    /// <summary>
    /// While false, moving forward or back turns the character to the camera's rotation.
    /// </summary>
    public bool fpsMode = false;
    public GameObject Cam;
    public bool isTalking = false;
    public Animator charAnim;

    private float speed;
    private bool walking;
    private Rigidbody rb;
    private Quaternion camRot;
    // Presses kept from Update for the next physics step: a key-down lasts one rendered frame,
    // and a frame may pass with no step.
    private bool jumpPressed;
    private bool runPressed;


    void Start()
    {
        rb = GetComponent<Rigidbody>();
        rb.freezeRotation = true;
        speed = walkSpeed;
        
    }

    /// <summary>
    /// Runs 0.5 s after the jump starts so the animation leads; canJump is set back only here, so
    /// no second jump can begin during that wait.
    /// </summary>
    void addJumpForce()
    {
        rb.AddForce(rb.transform.up * jumpForce, ForceMode.Impulse);
        canJump = true;
    }
    void Update()
    {
        // No step runs while time is stopped, so no press is kept then.
        if (Time.timeScale > 0)
        {
            if (Input.GetButtonDown("Jump")) jumpPressed = true;
            if (Input.GetKeyDown(KeyCode.LeftShift)) runPressed = true;
        }
    }
    void FixedUpdate(){
        // This frame's press or one kept from a frame with no step; seen again in the next step,
        // it changes nothing, as canJump is false by then and the speed already set.
        bool jump = jumpPressed || Input.GetButtonDown("Jump");
        bool run = runPressed || Input.GetKeyDown(KeyCode.LeftShift);
        jumpPressed = false;
        runPressed = false;
        if (isInspecting == true)
        {
            return;
        }
        if ( jump && isGrounded() && canJump ==true){


            canJump = false;
            charAnim.SetTrigger("Jump");
            Invoke("addJumpForce", 0.5f);
        }
        if (isTalking == true)
        {
            Cursor.visible = true;
            Cursor.lockState = CursorLockMode.None;
            return;
        }
        else if (isTalking == false && Cursor.visible == true)
        {
            Cursor.visible = false;
            Cursor.lockState = CursorLockMode.Locked;
        }
        float x = Input.GetAxis("Horizontal");
        float z = Input.GetAxis("Vertical");
        // walking still holds the previous step's value, so the step in which forward movement
        // starts cannot switch to running.
        if (run && walking == true && z > 0 && x == 0)
        {

            speed = runSpeed;
            charAnim.SetBool("Running", true);
        }
        // Checked as a state, so a release on a frame with no step still ends running.
        if (!Input.GetKey(KeyCode.LeftShift))
        {
            speed = walkSpeed;
            charAnim.SetBool("Running", false);
        }

        if (z != 0 && fpsMode == false)
        {
            camRot = Cam.transform.rotation;
            camRot.x = transform.rotation.x;
            camRot.z = transform.rotation.z;
            transform.rotation = camRot;
        }
        
        if (z != 0)
        {
            if (z > 0)
            {
                charAnim.SetBool("Walking", true);
                charAnim.SetBool("Walking Back", false);
            }
            else
            {
                charAnim.SetBool("Walking", false);
                charAnim.SetBool("Walking Back", true);
            }
            walking = true;

           
        }
        else
        {
            speed = walkSpeed;
            charAnim.SetBool("Running", false);
            walking = false;
            charAnim.SetBool("Walking", false);
            charAnim.SetBool("Walking Back", false);
        }
        if (x ==0)
        {
            charAnim.SetBool("Strafing right", false);
            charAnim.SetBool("Strafing left", false);
        }
        if (x >0)
        {
            charAnim.SetBool("Strafing right", true);
            charAnim.SetBool("Strafing left", false);
        }
        if(x<0)
        {
            charAnim.SetBool("Strafing right", false);
            charAnim.SetBool("Strafing left", true);
        }
        
        // The target is z times speed along the character's forward. Walking forward at speed 5
        // from a standstill asks for 5 m/s. Running at 10 while moving 5 m/s backward would need
        // 15 and is clamped to 10. y is zeroed so jumps and gravity are left alone.
        Vector3 targetVelocity = new Vector3(0, 0, z);
        targetVelocity = transform.TransformDirection(targetVelocity);
        targetVelocity *= speed;
        Vector3 velocity = rb.velocity;
        Vector3 velocityChange = (targetVelocity - velocity);
        velocityChange.x = Mathf.Clamp(velocityChange.x, -maxVelocityChange, maxVelocityChange );
        velocityChange.z = Mathf.Clamp(velocityChange.z, -maxVelocityChange, maxVelocityChange);
        velocityChange.y = 0;
        rb.AddForce(velocityChange, ForceMode.VelocityChange);
        // Strafing is a force, not a target: with x 1, speed 5, a 0.02 s step and sideSpeed 100,
        // it is 10. The target above has no sideways part, so the next step's change pulls
        // sideways speed back toward zero.
        rb.AddForce(rb.transform.right * x *  speed * Time.deltaTime*sideSpeed);

    }

    /// <summary>
    /// Grounded when something lies within 1 unit below the body's position.
    /// </summary>
    bool isGrounded(){
        if (Physics.Raycast(rb.transform.position, -rb.transform.up, 1f))
            return true;
        else
            return false;
    }
}

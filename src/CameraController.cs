using UnityEngine;

/// <summary>
/// Switches between first-person head look and third-person orbit with V; movement runs in
/// LateUpdate.
/// </summary>
public class CameraController : MonoBehaviour
{
    public float mouseSensetivity = 100f;
    public float turnSpeed ;

    float xRotation;


    public Transform Player;
    public GameObject fps;
    public GameObject tps;
    public bool isInFps;

   




    /// <summary>
    /// x and y are the accumulated orbit yaw and pitch in degrees.
    /// </summary>
    private float x,y;
    public float height =1f ;
    public float distance = 5.0f;



    public float xSpeed = 120.0f;
    public float ySpeed = 120.0f;

    public float yMinLimit = -20f;
    public float yMaxLimit = 80f;

    public float distanceMin = .5f;
    public float distanceMax = 15f;
    // Start is called before the first frame update
    void Start()
    {
        

        Cursor.visible = false;
        Cursor.lockState = CursorLockMode.Locked;

        

    }

   

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.V) )
        {
            
            isInFps = !isInFps;
            Player.GetComponent<playerController>().fpsMode = isInFps;

        }

    }
    void tpsMode()
    {

        Player.GetComponent<playerController>().fpsMode = isInFps;
        if (Player.GetComponent<playerController>().isTalking == true ||Player.GetComponent<playerController>().isInspecting == true)
        {
            Cursor.lockState = CursorLockMode.None;
        }
        else
        {
            
            // Yaw speed scales with distance, so a farther camera sweeps faster per mouse
            // movement; 0.02 is a fixed factor on each frame's mouse movement.
            x += Input.GetAxis("Mouse X") * xSpeed * distance * 0.02f;
            
            y -= Input.GetAxis("Mouse Y") * ySpeed * 0.02f;
            // Keeps pitch between yMinLimit and yMaxLimit, -20 to 80 degrees by default.
            y = ClampAngle(y, yMinLimit, yMaxLimit);

            Quaternion rotation = Quaternion.Euler(y, x, 0);

            distance = Mathf.Clamp(distance - Input.GetAxis("Mouse ScrollWheel") * 5, distanceMin, distanceMax);


            Vector3 negDistance = new Vector3(0.0f, 0.0f, -distance);
            // Places the camera distance units behind the rotated view, aimed height units above
            // the player's pivot.
            Vector3 position = rotation * negDistance + Player.position + new Vector3(0, height, 0);

            transform.rotation = rotation;
            transform.position = position;
        }
    }
    // Runs once a rendered frame, so each frame's mouse movement counts once. Like the physics
    // step, it stands still while time is stopped, which leaves the cursor free under the pause
    // menu and the reading panel.
    private void LateUpdate()
    {
        if (Time.timeScale == 0)
        {
            return;
        }
        
        if(isInFps == true)
        {
            fpsMode();
        }

        if(isInFps == false)
        {
            tpsMode();
           
        }

    }

    void fpsMode()
    {
        Player.GetComponent<playerController>().fpsMode = isInFps;
        // The lerp moves a part of the gap that grows with the frame's time.
        transform.position = Vector3.Lerp(transform.position, fps.transform.position, 10 * Time.deltaTime);

        if (Player.GetComponent<playerController>().isTalking == true || Player.GetComponent<playerController>().isInspecting == true)
        {
            Cursor.lockState = CursorLockMode.None;
        }
        else
        {

            Cursor.lockState = CursorLockMode.Locked;

            //rotelesc cap
            float mouseX = Input.GetAxis("Mouse X") * mouseSensetivity * Time.deltaTime;
            float mouseY = Input.GetAxis("Mouse Y") * mouseSensetivity * Time.deltaTime;

            xRotation -= mouseY;
            // Limits looking up and down to straight up or down, so the view cannot flip.
            xRotation = Mathf.Clamp(xRotation, -90f, 90f);

            transform.localRotation = Quaternion.Euler(xRotation, 0f, 0f);
            // Yaw turns the player body, pitch only the camera, so movement follows where the
            // player faces horizontally.
            Player.Rotate(Vector3.up * mouseX);
        }
    }
    /// <summary>
    /// Brings angles one turn back toward range, e.g. -370 becomes -10 before clamping; only one
    /// 360 is taken off.
    /// </summary>
    public static float ClampAngle(float angle, float min, float max)
    {
        if (angle<-360)
        {
            angle += 360;
        }
        if(angle>360)
        {
            angle -= 360;
        }
        return Mathf.Clamp(angle,min,max);
    }
}

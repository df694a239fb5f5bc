/*
 * Spins the object about its own up axis while idle. A click stops the spin and a mouse drag turns
 * the object, with the cursor hidden and confined during the press. Spinning resumes two seconds
 * after release.
 */
using UnityEngine;

public class RotateObject : MonoBehaviour
{
    public float rotateSpeed = 50f;
    private int speed = 20;
    private bool autoRotate = true;

  
    private void Update()
    {
        if (autoRotate) 
        {
            transform.RotateAround(transform.position, transform.up, speed * Time.deltaTime);
        }
    }

    void OnMouseDown()
    {
        // A new press cancels the auto spin still pending from the last release.
        CancelInvoke("enableAutoRotate");
        autoRotate = false;
        Cursor.lockState = CursorLockMode.Confined;
        Cursor.visible = false;
    }
    void OnMouseUp()
    {
        // Auto spin resumes 2 s after release.
        Invoke("enableAutoRotate", 2);
        Cursor.lockState = CursorLockMode.None;
        Cursor.visible = true;
    }
    void OnMouseDrag()
    {
        Debug.Log("Dragging Object");
        // Transform.Rotate takes degrees, so the Deg2Rad factor keeps drags small: a Mouse X of 1
        // with rotateSpeed 50 turns the object by about 0.87 degrees.
        float rotX = Input.GetAxis("Mouse X") * rotateSpeed * Mathf.Deg2Rad;
        float rotY = Input.GetAxis("Mouse Y") * rotateSpeed * Mathf.Deg2Rad;
        transform.Rotate(transform.up, -rotX);
        transform.Rotate(Vector3.right, rotY);
    }
    
    void enableAutoRotate()
    {
        autoRotate = true;
    }
}

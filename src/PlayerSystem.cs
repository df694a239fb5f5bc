/*
 * Drives the player Animator's Walking bool from forward input and its Running bool from presses
 * and releases of Run, and turns playerMesh by Horizontal times rotateSpeed degrees each frame.
 */
using UnityEngine;

public class PlayerSystem : MonoBehaviour
{
    public Animator PlayerAnimator;
    public GameObject playerMesh;
    public float rotateSpeed = 5f;
    void Start()
    {
    }

   
    void Update()
    {
        if (Input.GetAxis("Vertical")>0)
        {
            PlayerAnimator.SetBool("Walking", true);
        }
        else
        {
            PlayerAnimator.SetBool("Walking", false);
        }
        if (Input.GetButtonDown("Run")) PlayerAnimator.SetBool("Running", true);
        if (Input.GetButtonUp("Run")) PlayerAnimator.SetBool("Running", false);
        playerMesh.transform.Rotate(0, Input.GetAxis("Horizontal") * rotateSpeed, 0);

    }
}

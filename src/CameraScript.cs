/*
 * Each physics step eases this object toward the target plus offset and aims it at the target.
 */
using UnityEngine;

public class CameraScript : MonoBehaviour
{

    public GameObject Target;
    public Vector3 offset;
    public float smoothspeed = 0.125f;
    Vector3 desiredPos;
    
    void Start()
    {
   
    }

    void FixedUpdate()
    {
        

        desiredPos = Target.transform.position + offset;
        // Here deltaTime is the fixed step, so 0.125 times a 0.02 step closes 0.25% of the gap per
        // step.
        Vector3 smoothedPos = Vector3.Lerp(transform.position, desiredPos, smoothspeed * Time.deltaTime);
        transform.position = smoothedPos;


        transform.LookAt(Target.transform);

    }
    
}

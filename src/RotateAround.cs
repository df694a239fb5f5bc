/*
 * Orbits this object around the target's position and up axis at speed degrees per second; with no
 * target it spins in place.
 */
using UnityEngine;

public class RotateAround : MonoBehaviour
{
	public Transform target;
	public int speed;

	void Start()
	{
		if (target == null)
		{
			target = gameObject.transform;
			Debug.Log("RotateAround target not specified. Defaulting to parent GameObject");
		}
	}

	void Update()
	{
		transform.RotateAround(target.transform.position, target.transform.up, speed * Time.deltaTime);
	}
}

/*
 * Turns this object every frame to face the target's position.
 */
using UnityEngine;

public class GroundCamera : MonoBehaviour
{
	public Transform target;

	public GroundCamera()
	{
	}

	private void Start()
	{
	}

	private void Update()
	{
		base.transform.LookAt(this.target);
	}
}

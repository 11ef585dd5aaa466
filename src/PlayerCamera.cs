/*
 * Rotates the camera each frame toward its target without moving it, easing the turn rather than
 * snapping.
 */
using UnityEngine;

public class PlayerCamera : MonoBehaviour {
	
	public Transform target;
	public float distance = 15.0f;
	public float height = 5.0f;
	public float heightDamping = 3.0f;
	public float rotationDamping = 3.0f;
	public float smooth1 = 6.0f;
	
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		if (target)
		{
			SmoothLookAt();
		}
	}
	
	void SmoothLookAt()
	{
		
		Vector3 relative = target.position - transform.position;
		Quaternion wantedRot = Quaternion.LookRotation(relative, Vector3.up);
		// With smooth1 at 6 and 60 fps the factor is 0.1, so each frame closes a tenth of the
		// remaining angle.
		transform.rotation = Quaternion.Lerp(transform.rotation, wantedRot, smooth1 * Time.deltaTime);
	}
	
}

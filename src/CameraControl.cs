/*
 * Keeps this object's ground-plane distance to target between minDist and maxDist, then the camera
 * axes move it around or toward the target; a button snaps it to resetPos.
 */
using UnityEngine;

public class CameraControl : MonoBehaviour
{
	public Transform target;
	public Transform resetPos;
	public float minDist = 1.0f;
	public float maxDist = 5.0f;
	public float orbitSpeed = 10.0f;

	void Update ()
	{

		if (Input.GetButton("Fire3"))  ResetCamera();
	
	}

    public void FixedUpdate()
    {
		Vector3 posTarget = target.position;
		posTarget.y = 0;
		
		Vector3 posMe = transform.position;
		posMe.y = 0;
		
		Vector3 dist = posTarget-posMe;
		
		float mag = dist.magnitude;

		// Skips clamping when the target is almost straight above or below, where no horizontal
		// direction exists.
		if (mag > 0.01) 
		{
			// Example: minDist 1 and distance 0.6 push it 0.4 farther away.
			if (mag < minDist) transform.Translate(- dist.normalized * (minDist-mag), Space.World);
			if (mag > maxDist) transform.Translate(dist.normalized * (mag-maxDist), Space.World);
		}

		dist = posTarget-posMe;
		
		float dx = - Input.GetAxis("Camera X") * Time.deltaTime * orbitSpeed;
		float dz = - Input.GetAxis("Camera Y") * Time.deltaTime * orbitSpeed;
        Vector3 perpendicular = Vector3.Cross(dist, Vector3.up).normalized;

		Vector3 pos = transform.position;
		pos.x += (perpendicular.x*dx + dist.normalized.x*dz);
		pos.z += (perpendicular.z*dx + dist.normalized.z*dz);
		transform.position = pos;

    }

	public void ResetCamera() {
		transform.position = resetPos.position;
	}
}

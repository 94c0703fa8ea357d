/*
 * Pulls this object toward target with a damped spring, snapping onto it and stopping when farther
 * than maxDist.
 */
using UnityEngine;

public class SpringFollow : MonoBehaviour
{
	public Transform target;
	public float k = 20;
	public float damping = 5;
	public float maxDist = 8;
	
	private Vector3 speed = new Vector3(0,0,0);

    void FixedUpdate() {
    
		if ((target.position-transform.position).magnitude > maxDist) {
			transform.position = target.position;
			speed = new Vector3(0,0,0);
		}
		else {
			speed += (target.position-transform.position) * k*Time.deltaTime;
			// Damping opposes the velocity so the spring settles instead of oscillating.
			speed += -speed*damping*Time.deltaTime;
			transform.position += speed*Time.deltaTime; 
    	}
    }
}

using UnityEngine;
using System;

/// <summary>
/// CC.Move below depends on a CharacterController on this object.
/// </summary>
[RequireComponent(typeof(CharacterController))]
public class PlayerControl : MonoBehaviour
{
	// velocity constants
	public float speed = 3f;
	public float jumpSpeed = 4f;
	public float gravity = 10f;
	public float acceleration = 1f;
	public float accelerationAir = 1f;

	// note: 0-1, 0 being resistant, 1 being immediate response
	public float rotateSpeed = 0.9f;
	
	// camera transform
	public Transform targetCamera;
	
	// number of glimpses the player can use
	private int glimpseNb;
	
	// movements are applied to velocity
	private Vector3 velocity = Vector3.zero;
	
	// direction the player is facing
	private float orientation;
	
	// did the player last frame touch the ground ?
	private bool grounded;
	
	// sound effects
	public AudioSource sndSource;
	
	public AudioClip sndJump;
	public AudioClip sndDead;
	public AudioClip sndGet;
	public AudioClip sndYeah;

	private bool playdead = false;
	
	// function executed once at the begining
	void Start ()
	{
		Respawn();
	}

	// this function is called once per physics step...
	// the default tick value is 0,02 seconds per step
	// so it is executed 50 times per second
	// ... this is where we implement player movement
	void FixedUpdate()
	{
		// Falling below -10 reloads the scene. Between -2 and -10 the death sound plays once
		// first.
		if (transform.position.y < -10f) Die();
		// The flag limits the sound to one play; the scene reload resets it.
		if (!playdead) if (transform.position.y < -2f) {
			playdead = true;
			sndSource.PlayOneShot(sndDead);
		}


		// Get target input
		Vector3 directionForward = -Vector3.forward;
		// Movement uses fixed world axes with both inputs negated; camera orbit does not change
		// it.
		Vector3 directionRight = -Vector3.right;
		
		Vector3 directions = new Vector3(
			Input.GetAxis ("Horizontal"),
			0,
			Input.GetAxis ("Vertical"));

		// Caps diagonal input at length 1 while letting analog sticks give less: (1,0,1) becomes
		// about (0.71,0,0.71).
		if (directions.magnitude > 1.0f) directions.Normalize();
			
		directions = directionForward * directions.z 
		           + directionRight * directions.x;

		Vector3 targetVelocity = directions * speed;
		
		if (grounded) {
			// Resetting on the ground stops gravity from building up while standing.
			velocity.y = 0;
			// Blend toward the target: 1 responds at once, and 0.5 closes half the gap each step.
			velocity = targetVelocity*acceleration + (1-acceleration)*velocity;
		
		// if Jump is pressed
			if(Input.GetButton("Jump")) {
				velocity.y = jumpSpeed;
				sndSource.PlayOneShot(sndJump);
			}
		}
		else {
			// we ignore velocity.y and we add gravity later
			float vy = velocity.y;
			// In the air only the horizontal part is blended; the vertical speed is kept for
			// gravity.
			velocity.y = 0;
			velocity = targetVelocity*accelerationAir + (1-accelerationAir)*velocity;
			velocity.y = vy;
		}

		// gravity
		velocity.y -= gravity * Time.deltaTime;
			
		// now let's move this mofo
		CharacterController CC = (CharacterController)GetComponent(typeof(CharacterController));
		// Gravity has already been applied this step, so a jump leaves at 4 - 10*0.02 = 3.8
		// units/s with defaults.
		CollisionFlags cF = CC.Move(velocity * Time.deltaTime);
		// Comes from this move's Below flag and is used by the next step and by tile contacts.
		grounded = (cF & CollisionFlags.Below) != 0;

		// player faces the movement direction...
		// ... or current move vector if still
		if (directions.magnitude > 0.1f) {
			// Yaw in degrees, with 0 along +z.
			float targetRotation = 
				Mathf.Atan2(directions.x,directions.z)*180 /Mathf.PI;
		
			// our character character changes direction using the shortest route
			if (orientation-targetRotation > 180) targetRotation += 360;
			// Keeps the turn under 180 degrees: at orientation 10 and target 350, the target
			// becomes -10, a 20-degree turn.
			if (orientation-targetRotation < -180) targetRotation -= 360;
			// rotateSpeed 0.9 covers 90% of the remaining angle per step.
			orientation = rotateSpeed*targetRotation 
				+ (1-rotateSpeed)*orientation;

			// keep angle between 0/360
			if (orientation > 360) orientation -= 360;
			else if (orientation < 0) orientation += 360;			
		}
		transform.rotation = Quaternion.Euler (0,orientation,0);
	}
	
	// this function is called once per frame
	// ... this is where we handle inputs
	void Update()
	{
		// glimpse !!
		if (Input.GetButtonDown("Fire1") && glimpseNb > 0) {
			// Only decremented when at least one glimpse is held, so the count never goes
			// negative; it starts at zero each load.
			--glimpseNb;
			UseGlimpse(transform.position, 5);	// 5 is the radius
		}
	}
	
	// what to do when die (by fall)
	void Die() {
		// Reloading the scene also resets tiles, counts and glimpses.
		Application.LoadLevel(Application.loadedLevel);
	}
	
	// resets player and camera into spawnpoint
	void Respawn() {
		// Needs objects named "Spawnpoint" and "CameraTarget", the latter with CameraControl.
		GameObject startPoint = GameObject.Find("Spawnpoint");
		transform.position = startPoint.transform.position;
		transform.rotation = startPoint.transform.rotation;

		velocity = new Vector3 (0,0,0);
		orientation = transform.rotation.eulerAngles.y;
		
		CameraControl cameraControl = (CameraControl) GameObject.Find("CameraTarget").GetComponent("CameraControl");
		cameraControl.ResetCamera();
	}
	
	// this event is called whenever a contact between 
	// CharacterController and another collider happens
	void OnControllerColliderHit(ControllerColliderHit hit) {
		// Tiles count only when grounded, so brushing one in midair does not reveal it.
		if (hit.gameObject.tag == "tile" && grounded) hit.gameObject.SendMessage ("OnWalk", SendMessageOptions.DontRequireReceiver);
		if (hit.gameObject.tag == "item") hit.gameObject.SendMessage ("OnGetItem", SendMessageOptions.DontRequireReceiver);	
	}

	// broadcast messages
	void UseGlimpse(Vector3 pos, float radius) {
	    // Only tiles with colliders inside the radius receive OnGlimpse.
	    Collider[] overlaps = Physics.OverlapSphere(pos, radius);

	    for (int i=0; i<overlaps.Length;i++) {
	        if (overlaps[i].gameObject.tag == "tile") 
	    		overlaps[i].gameObject.SendMessage ("OnGlimpse", SendMessageOptions.DontRequireReceiver);
	    }
	}
	
	// increase glimpse number the player can use
	public void AddGlimpse() {
		++glimpseNb;
	}
	
	// return nb of glimpse available
	public int GetGlimpseNb() {
		return glimpseNb;
	}
	
	// return speed to push object with
	public float GetPushSpeed() {
		// Velocity includes the vertical part, so the cap keeps falls from pushing harder than
		// walking.
		return Mathf.Min(velocity.magnitude, speed);
	}
	
	// play get FX
	public void PlayGet() {
		sndSource.PlayOneShot(sndGet);
	}

	// play yeah FX
	public void PlayYeah() {
		sndSource.PlayOneShot(sndYeah);
	}
}

using UnityEngine;

[RequireComponent(typeof(PlayerControl))]
public class PushObjects : MonoBehaviour {
 
	public int pushPower = 1;
	/// <summary>
	/// -1 sets every bit, so all layers are pushable by default.
	/// </summary>
	public LayerMask pushLayers = -1;
	
	private PlayerControl player;
	
	// find player component
	void Start () {
		player = (PlayerControl) this.GetComponent(typeof(PlayerControl));
	}
 
  	// called when a collider contact happens
	void OnControllerColliderHit(ControllerColliderHit hit) {
    	Rigidbody body = hit.collider.attachedRigidbody;
		Vector3 forceDir;
 
    	// no rigidbody
    	if (body == null || body.isKinematic) return;
 
    	// you can only push objects in right layers
    	var bodyLayerMask = 1 << body.gameObject.layer;
    	// The body's layer bit must be set in pushLayers.
    	if ((bodyLayerMask & pushLayers.value) == 0) return;
 
    	// we don't push objects below us
    	if (hit.moveDirection.y < -0.3f) return;
 
    	// calculate push direction only in horizontal plane
    	forceDir = new Vector3(hit.moveDirection.x, 0, hit.moveDirection.z);
    	// Pushes snap to the dominant axis, so (0.8,0,0.6) becomes (0.8,0,0). The result is not
    	// normalized, so a diagonal push is slower.
    	if (Mathf.Abs(forceDir.x) > Mathf.Abs(forceDir.z)) 
    		forceDir = new Vector3(forceDir.x, 0, 0);
    	else forceDir = new Vector3(0, 0, forceDir.z);
    	// push the object
    	body.velocity = forceDir*pushPower*player.GetPushSpeed();
	}
}

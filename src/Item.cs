using UnityEngine;

public class Item : MonoBehaviour
{
	public int rotateSpeed = 120;   // in degrees per second
	
	// Update is called once per frame
	void Update ()
	{
		// rotate around the vertical axis, arg is degrees
		transform.Rotate (0, rotateSpeed * Time.deltaTime, 0);
	}

	// event: item collected
	void OnGetItem() {
		// Destroy waits until the end of the frame, so other OnGetItem receivers still run.
		Destroy(this.gameObject);
	}
}

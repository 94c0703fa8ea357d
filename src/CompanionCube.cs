using UnityEngine;

public class CompanionCube : MonoBehaviour
{
	
	// Update is called once per frame
	void Update ()
	{
		// Boxes that fall well below the level are removed.
		if (transform.position.y < -20) 	GameObject.Destroy(this.gameObject);
	}
}

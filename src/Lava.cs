/*
 * Scrolls the material texture vertically at scrollSpeed units per second since game start.
 */
using UnityEngine;

public class Lava : MonoBehaviour
{
	public float scrollSpeed = 0.5f;

	void Update()
	{
	    float offset = Time.time * scrollSpeed;
	    	    
	    GetComponent<Renderer>().material.mainTextureOffset = new Vector2 (0, offset);
	}
}

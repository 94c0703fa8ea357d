using UnityEngine;

public class Spawnpoint : MonoBehaviour
{
	// Update is called once per frame
	void Update ()
	{
	}
	
    
	// draws the spawnpoint icon in the editor
    void OnDrawGizmos() {
		// Editor-only marker; the icon is looked up in the project's Gizmos folder.
		Gizmos.DrawIcon(transform.position, "spawnpoint.tif");
    }}

/*
 * On collection, marks the level complete on Main and plays the player's yeah sound.
 */
using UnityEngine;

public class Goal : MonoBehaviour
{

	// event: item collected
	void OnGetItem() {
		Main main = (Main) GameObject.Find("Main").GetComponent("Main");
		main.LevelComplete();
		
		PlayerControl player = (PlayerControl) GameObject.Find("Player").GetComponent("PlayerControl");
		player.PlayYeah();
	}
}

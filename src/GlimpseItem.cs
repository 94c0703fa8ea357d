/*
 * On collection, grants the Player object one glimpse and plays its pickup sound.
 */
using UnityEngine;

public class GlimpseItem : MonoBehaviour
{

	// event: item collected
	void OnGetItem() {
		PlayerControl player = (PlayerControl) GameObject.Find("Player").GetComponent("PlayerControl");
		player.AddGlimpse();
		player.PlayGet();
	}
}

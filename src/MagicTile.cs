using UnityEngine;

public class MagicTile : MonoBehaviour
{
	public float alphaSpeed = 2;
	public float glimpseDuration = 3;
	public int randomAlternatives = 1;
	public int randomOffset = 1;
	
	private bool reveal = false;
	private float glimpseTime = 0;
	private float alpha =  0;
	private float targetAlpha = 0;
	
	/// <summary>
	/// With more than one alternative, the tile moves to one of several x positions picked by the
	/// level's shared random value.
	/// </summary>
	void Start() {
		if (randomAlternatives > 1) {
			Main main = (Main) GameObject.Find("Main").GetComponent("Main");

			Debug.Log(main.GetGlobalRandom());
			// The shift is a whole number of steps: with 3 alternatives, a random value of 0.5 and
			// randomOffset 1, floor(1.5)*1 = 1 unit.
			float shift = Mathf.Floor(main.GetGlobalRandom() * randomAlternatives) * randomOffset;
			Debug.Log(shift);

			transform.Translate(shift, 0, 0);
		}
	}

	void Update()
	{
		// reveal tile if walked on, or show it faintly if glimpse time 
		// not finished (glimpseTime>0)
		if (reveal) targetAlpha = 1;
		else if (glimpseTime > 0) targetAlpha = 0.3f;
		else targetAlpha = 0;
		
		// decrease glimpse time
		glimpseTime = Mathf.Max(0, glimpseTime-Time.deltaTime);

		// glow/fade animation
		if (alpha != targetAlpha) {
			// Alpha moves toward the target at alphaSpeed per second without overshooting; at 2, a
			// full fade takes 0.5 s.
			if (alpha < targetAlpha) alpha = 
				Mathf.Min(targetAlpha, alpha+alphaSpeed*Time.deltaTime);
			else alpha = 
					Mathf.Max(targetAlpha, alpha-alphaSpeed*Time.deltaTime);
		}

		// enable/disable renderer to improve perfs
		if (alpha > 0.01f) GetComponent<Renderer>().enabled = true;
		else GetComponent<Renderer>().enabled = false;
		
 		// Even revealed tiles are drawn at 40% opacity; a glimpse shows them at 0.3*0.4 = 12%.
 		float actualAlpha = alpha*0.4f;
	    Color c = GetComponent<Renderer>().material.color;
	    c.a = actualAlpha;
	    GetComponent<Renderer>().material.color = c;
	}

	// event: player walked on this tile
	void OnWalk(){
		// Only the first walk counts, so each tile adds to tilesFound once.
		if (!reveal) {
			reveal = true;
			
			Main main = (Main) GameObject.Find("Main").GetComponent("Main");
			main.NewTileFound();
			
			PlayerControl player = (PlayerControl) GameObject.Find("Player").GetComponent("PlayerControl");
			player.PlayGet();
		}
	}
	
	// event: player used glimpse
	void OnGlimpse(){
		// Another glimpse restarts the timer rather than adding to it.
		glimpseTime = glimpseDuration;
	}
}

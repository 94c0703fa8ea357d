/*
 * Plays the tutorial and level scenes through typed key lines and checks walking, jumping, death
 * and respawn, hidden-tile reveals, glimpses, pushing, the camera rig and the scripted animations.
 * A line such as "a 10" holds a key for that many frames and "wait n" runs frames with no input,
 * so every expected distance, angle or fade is tied to a frame count. Results are read back from
 * objects found by name, their renderers' alpha and the sound log.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class PlayTests : Play
{
	[Fact]
	public void WalkTurnsToFaceTheMoveAndAJumpComesBackDown ()
	{
		Load ("tutorial");
		Do ("a 10");
		// Ten frames of a carry the player 0.6 along x and turn it to face that way, a yaw of 90.
		Assert.Equal (0.6f, Player.position.x, 3);
		Assert.Equal (90, Player.rotation.eulerAngles.y, 0);
		Do ("space");
		Do ("wait 5");
		// Five frames after the jump the player is above 1.3; sixty more bring it back to its
		// resting height of 1.
		Assert.True (Player.position.y > 1.3f);
		Assert.Equal ("jump", AudioSource.played.Single ());
		Do ("wait 60");
		Assert.Equal (1, Player.position.y, 3);
	}

	[Fact]
	public void TurnTakesTheShortWayRound ()
	{
		Load ("tutorial");
		Do ("d 20");
		Do ("s");
		// from 270 to 360, not back through 180
		Assert.Equal (351, Player.rotation.eulerAngles.y, 0);
	}

	[Fact]
	public void FallingPlaysTheDeathSoundOnceThenRestartsTheLevel ()
	{
		Load ("tutorial");
		Do ("w 75");
		Assert.Contains ("Tiles found 1 / 4", Labels);
		Assert.Contains ("Glimpses: 1", Labels);
		Do ("a 50");
		Do ("wait 100");
		// This Assert.Single overload counts only items equal to "dead", so other sounds may be in
		// the log but the death sound must appear exactly once.
		Assert.Single (AudioSource.played, "dead");
		// Respawn puts the player back at the spawn point and resets both counters and the camera,
		// as the next lines check.
		Assert.Equal (new Vector3 (0, 1, 0), Player.position);
		Assert.Contains ("Tiles found 0 / 4", Labels);
		Assert.Contains ("Glimpses: 0", Labels);
		Assert.Equal (Find ("CameraReset").position, Find ("CameraTarget").position);
	}

	[Fact]
	public void StandingOnAHiddenTileRevealsItOnce ()
	{
		Load ("tutorial");
		Do ("w 75");
		Do ("wait 30");
		Assert.True (GameObject.Find ("Tile1").GetComponent<Renderer> ().enabled);
		Assert.Equal (0.4f, Alpha ("Tile1"), 3);
		Assert.Contains ("Tiles found 1 / 4", Labels);
		// the glimpse item's, then the tile's
		Assert.Equal (new[] { "get", "get" }, AudioSource.played);
	}

	[Fact]
	public void BrushingATileInMidairDoesNotRevealIt ()
	{
		Load ("tutorial");
		Player.position = new Vector3 (1.6f, 1, -4.5f);
		// Touching a tile from the side while airborne stops the move but does not count as
		// standing on it.
		Do ("d 10");
		// stopped by the tile's side
		Assert.Equal (1.5f, Player.position.x, 3);
		Assert.Contains ("Tiles found 0 / 4", Labels);
	}

	[Fact]
	public void TouchingTheGlimpseItemCollectsIt ()
	{
		Load ("tutorial");
		Do ("w 30");
		Assert.Contains ("Glimpses: 1", Labels);
		Assert.Equal ("get", AudioSource.played.Single ());
		Assert.Null (GameObject.Find ("Glimpse"));
	}

	[Fact]
	public void AGlimpseShowsTheNearTilesFaintlyForThreeSeconds ()
	{
		Load ("tutorial");
		Do ("g");
		Do ("wait 10");
		// With no glimpses held, g does nothing and the tile stays fully transparent.
		Assert.Equal (0, Alpha ("Tile1"));
		Do ("w 30");
		Assert.Contains ("Glimpses: 1", Labels);
		Do ("g");
		Do ("wait 10");
		Assert.Contains ("Glimpses: 0", Labels);
		// The glimpse shows tiles within 5 units at alpha 0.12; a tile the player stands on shows
		// at 0.4 instead.
		Assert.Equal (0.12f, Alpha ("Tile3"), 3);
		// beyond 5 units
		Assert.Equal (0, Alpha ("Tile4"));
		// 160 frames after the glimpse is past three seconds at 50 frames a second, so the tile
		// has faded back to 0.
		Do ("wait 150");
		Assert.Equal (0, Alpha ("Tile3"));
	}

	[Fact]
	public void RandomTileMovesByTheLevelsRandomValue ()
	{
		TextWriter output = Console.Out;
		StringWriter log = new StringWriter ();
		// Console output is caught only while the level loads, so the log holds just the two
		// values Main prints then.
		Console.SetOut (log);
		Load ("level");
		Console.SetOut (output);
		float random = GameObject.Find ("Main").GetComponent<Main> ().GetGlobalRandom ();
		// The shift is 0, 1 or 2: a random value of 0.7 gives Floor(2.1) = 2, so Tile2 moves from
		// -1.5 to 0.5.
		float shift = Mathf.Floor (random * 3);
		Assert.Equal (-1.5f + shift, Find ("Tile2").position.x, 3);
		Assert.Equal (random + "\n" + shift + "\n", log.ToString ());
	}

	[Fact]
	public void WalkingIntoTheCubePushesIt ()
	{
		Load ("level");
		Do ("a 20");
		// The cube starts at x 1.5, so passing 2 shows it was pushed along x without drifting in
		// z.
		Assert.True (Find ("CompanionCube").position.x > 2);
		Assert.Equal (0, Find ("CompanionCube").position.z);
	}

	[Fact]
	public void PushKeepsToOneAxisAndSkipsADownwardMove ()
	{
		Load ("level");
		Do ("a w 20");
		// no axis dominates a diagonal, so the push goes along z alone
		Assert.Equal (1.5f, Find ("CompanionCube").position.x);
		Assert.True (Find ("CompanionCube").position.z < -0.1f);
		Load ("level");
		Player.position = new Vector3 (0, 4, 0);
		while (Player.position.y > 2.001f) Do ("a");
		// landed on top of the cube
		Assert.Equal (1.5f, Find ("CompanionCube").position.x);
	}

	[Fact]
	public void KinematicBodiesAndBodiesOutsidePushLayersStay ()
	{
		Load ("level");
		Rigidbody body = Find ("CompanionCube").GetComponent<Rigidbody> ();
		// A kinematic body gets no push, so its velocity stays zero.
		body.isKinematic = true;
		Do ("a 20");
		Assert.Equal (Vector3.zero, body.velocity);
		Load ("level");
		// Every layer but 8 can be pushed, and the cube is moved onto layer 8, so it must stay at
		// x 1.5.
		Player.GetComponent<PushObjects> ().pushLayers = ~(1 << 8);
		GameObject.Find ("CompanionCube").layer = 8;
		Do ("a 20");
		Assert.Equal (1.5f, Find ("CompanionCube").position.x);
	}

	[Fact]
	public void CubePushedOffTheEdgeIsRemoved ()
	{
		Load ("level");
		Do ("a 30");
		Do ("wait 150");
		Assert.Null (GameObject.Find ("CompanionCube"));
	}

	[Fact]
	public void CameraOrbitsAndTabResetsIt ()
	{
		Load ("tutorial");
		Do ("e 20");
		Assert.True (Find ("CameraTarget").position.x < -1);
		Do ("tab");
		Assert.Equal (Find ("CameraReset").position, Find ("CameraTarget").position);
	}

	[Fact]
	public void CameraKeepsOneToFiveUnitsFromItsTarget ()
	{
		Load ("tutorial");
		Do ("f 50");
		Do ("wait 1");
		Assert.Equal (1, CameraDistance (), 3);
		Do ("r 50");
		Do ("wait 1");
		Assert.Equal (5, CameraDistance (), 3);
		// turned to face its target, the limits hold the same
		Find ("CameraTarget").rotation = Quaternion.Euler (0, 180, 0);
		Do ("f 50");
		Do ("wait 1");
		Assert.Equal (1, CameraDistance (), 3);
	}

	static float CameraDistance ()
	{
		// Only horizontal distance counts; the height difference is zeroed first.
		Vector3 d = Find ("CameraTarget").position - Find ("CameraFocus").position;
		d.y = 0;
		return d.magnitude;
	}

	[Fact]
	public void FocusFollowsThePlayerOnASpringAndJumpsWhenFar ()
	{
		Load ("tutorial");
		Do ("w 20");
		Assert.True (Find ("CameraFocus").position.z > Player.position.z + 0.2f);
		Do ("wait 100");
		// After 100 frames the spring has closed the gap to within 0.01 in z.
		Assert.Equal (Player.position.z, Find ("CameraFocus").position.z, 2);
		// A jump of several units is far enough that the focus snaps to the player in one frame
		// instead of easing there.
		Player.position = new Vector3 (0, 1, -9.5f);
		Do ("wait 1");
		Assert.Equal (Player.position, Find ("CameraFocus").position);
	}

	[Fact]
	public void ItemsSpinAboutTheVerticalAxis ()
	{
		Load ("tutorial");
		float before = Find ("Glimpse").rotation.eulerAngles.y;
		Do ("wait 25");
		// 60 degrees in 25 frames is 2.4 degrees a frame, 120 a second at 50 frames a second.
		Assert.Equal (before + 60, Find ("Glimpse").rotation.eulerAngles.y, 2);
	}

	[Fact]
	public void LavaTextureScrollsWithTime ()
	{
		Load ("level");
		Material lava = GameObject.Find ("Lava").GetComponent<Renderer> ().material;
		float before = lava.mainTextureOffset.y;
		Do ("wait 10");
		// 0.1 over 10 frames is 0.01 a frame, half a texture a second at 50 frames a second.
		Assert.Equal (before + 0.1f, lava.mainTextureOffset.y, 3);
	}

	[Fact]
	public void SpawnpointDrawsItsIconForTheSceneView ()
	{
		Load ("tutorial");
		// Program.Show lists what the scene view draws, here the spawn point's icon at its own
		// position.
		Assert.Contains ("Spawnpoint (0.00, 1.00, 0.00) icon spawnpoint.tif at (0.00, 1.00, 0.00)", Program.Show ());
	}
}

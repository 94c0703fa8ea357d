/*
 * Drives the intro menu, HUD, help, pause, level-completion and end screens through typed input
 * lines, then checks what GUI drew and which scene is current. Every test starts with Load, which
 * resets the screen size, quit flag and sound log that these checks read. Sounds, labels and
 * buttons are read back from shared static lists, so a check sees only what the current scene drew
 * or played since its last Load.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MenuTests : Play
{
	[Fact]
	public void MainMenuOpensTheTutorialOrTheGameOrQuits ()
	{
		Load ("intro");
		Assert.Equal (new[] { "Tutorials", "Start Game", "Exit" }, Buttons);
		Do ("click Tutorials");
		Assert.Equal ("tutorial", Scene);
		Load ("intro");
		Do ("click Start Game");
		Assert.Equal ("level", Scene);
		Load ("intro");
		Do ("click Exit");
		Assert.True (Application.quit);
	}

	[Fact]
	public void HudShowsTilesGlimpsesTitleAndFps ()
	{
		Load ("tutorial");
		Assert.Equal (new[] { "Tiles found 0 / 4", "Glimpses: 0", "Tutorial: magic tiles", "50fps (press F1 for HELP)" }, Labels);
	}

	/// <summary>
	/// Positions scale by width/1024 and height/768 separately: the Glimpses label sits at x 724, y
	/// 10 on 1024 by 768, so 800 wide gives 724 × 800/1024 = 565.625 and 600 high gives 10 ×
	/// 600/768 = 7.8125.
	/// </summary>
	[Theory]
	[InlineData (800, 600, 565.625f, 7.8125f)]
	[InlineData (800, 768, 565.625f, 10)]
	[InlineData (1024, 600, 724, 7.8125f)]
	public void SmallScreensScaleTheGuiDown (int width, int height, float x, float y)
	{
		Load ("tutorial");
		Screen.width = width;
		Screen.height = height;
		// A frame has to pass so that GUI.drawn holds labels laid out at the new size.
		Do ("wait 1");
		// Single throws unless exactly one drawn entry starts with Glimpses.
		Rect glimpses = GUI.drawn.Single (d => d.text.StartsWith ("Glimpses")).rect;
		Assert.Equal (x, glimpses.x, 3);
		Assert.Equal (y, glimpses.y, 3);
	}

	[Fact]
	public void F1TogglesTheLevelTutorialOrTheDefaultHelp ()
	{
		Load ("tutorial");
		Do ("f1");
		Assert.Contains (Labels, l => l.StartsWith ("Hidden tiles bridge the gap"));
		Do ("f1");
		Assert.Equal (4, Labels.Length);
		Load ("level");
		Do ("f1");
		Assert.Contains (Labels, l => l.StartsWith ("Move - A, W, S, D"));
	}

	[Fact]
	public void EscapePausesThenContinuesOrGoesBackToTheMenu ()
	{
		Load ("tutorial");
		Do ("escape");
		Assert.Equal (new[] { "Continue playing", "Back to the main menu" }, Buttons);
		Do ("click Continue playing");
		Assert.Empty (Buttons);
		Do ("escape");
		Do ("click Back to the main menu");
		Assert.Equal ("intro", Scene);
	}

	[Fact]
	public void GoalCompletesTheLevelThenTheNextInBuildOrderLoads ()
	{
		Load ("tutorial");
		Do ("w 150");
		Assert.Contains ("LEVEL COMPLETE!", Labels);
		Assert.Equal ("yeah", AudioSource.played.Last ());
		// The next scene comes between 110 and 120 frames after the goal is reached, not at once.
		Do ("wait 110");
		Assert.Equal ("tutorial", Scene);
		Do ("wait 10");
		Assert.Equal ("level", Scene);
	}

	[Fact]
	public void GoalLoadsTheLevelsNextLevelWhenSet ()
	{
		Load ("level");
		// Fires the goal's pickup message directly instead of walking there; DontRequireReceiver
		// lets SendMessage go on without error if no component handles it.
		GameObject.Find ("Goal").SendMessage ("OnGetItem", SendMessageOptions.DontRequireReceiver);
		Do ("wait 130");
		// A level that sets its own next level goes there, here the end screen, rather than the
		// scene that follows it in order.
		Assert.Equal ("end", Scene);
	}

	[Fact]
	public void EndScreenRestartsOnSpaceOrAfterThirtySeconds ()
	{
		Load ("end");
		Assert.Equal (new[] { "CONGRATULATION!", "You beat the game!", "Press JUMP / SPACEBAR to restart!" }, Labels);
		Do ("space");
		Assert.Equal ("intro", Scene);
		Load ("end");
		// At 50 frames a second, as the HUD's fps label reads, 1490 frames fall short of thirty
		// seconds and 1510 pass it.
		Do ("wait 1490");
		Assert.Equal ("end", Scene);
		Do ("wait 20");
		Assert.Equal ("intro", Scene);
	}
}

/*
 * Plays the demo scene through the test harness: a fade that loads a scene part-way through and
 * then removes itself, a start button that fades back to the menu, a path camera that pauses at
 * stops until Up is pressed, and a walker steered by held arrow keys.
 */
using UnityEngine;
using Xunit;

public class DemoTests : GameTest
{
	[Fact]
	public void FadeLoadsTheSceneOnceCoveredThenRemovesItself()
	{
		Initiate.Fade("Demo", Color.black, 5f);
		// The load lands after 0.1 s but by 0.3 s. The Fader object outlives the load, and is gone
		// once another 0.3 s has passed.
		Assert.DoesNotContain("scene 5 Demo loaded", Run("wait 0.1"));
		Assert.Contains("scene 5 Demo loaded", Run("wait 0.2"));
		Assert.NotNull(Find("Fader"));
		Run("wait 0.3");
		Assert.Null(Find("Fader"));
	}

	[Fact]
	public void StartButtonFadesToTheDemosScene()
	{
		Run("load Demo", "wait");
		Assert.Contains("Button 'Start'", Run("gui"));
		Assert.DoesNotContain("scene", Run("gui Start", "wait 1.5"));
		Assert.Contains("scene 0 MainMenu loaded", Run("wait 0.6"));
	}

	[Fact]
	public void CameraWaitsAtEachStopWithItsPanelUntilUp()
	{
		Run("load Demo", "wait 1");
		// The stops read 5 units apart in x. The second stop (x 5) shows no panel, and the camera
		// goes on to x 10, where the panel shows again.
		Transform camera = Find("PathCamera").transform;
		Assert.Equal("(0.00, 5.00, 0.00)", camera.position.ToString());
		Assert.Contains("Label 'Welcome to this customized input example'", Run("gui"));
		Run("key UpArrow", "wait 1");
		Assert.Equal("(5.00, 5.00, 0.00)", camera.position.ToString());
		Assert.DoesNotContain("Label", Run("gui"));
		Run("wait 2");
		Assert.Equal("(10.00, 5.00, 0.00)", camera.position.ToString());
		Assert.Contains("Label", Run("gui"));
	}

	[Fact]
	public void WalkerFollowsTheHeldArrowsWithinItsPath()
	{
		Run("load Demo", "wait", "hold right", "wait 1");
		Transform walker = Find("Walker").transform;
		Animator animator = Get<Animator>("Walker");
		Assert.Equal("(0.00, 0.00, 5.00)", walker.position.ToString());
		Assert.Equal(5, animator.parameters["Speed"]);
		Run("release right", "wait");
		Assert.Equal(0, animator.parameters["Speed"]);
		Run("hold left", "wait 0.5");
		// Holding left for 0.5 s from z 5 gives 2.5, so the walker moves at 5 units per second.
		// Another second would reach -2.5, but the walker stops at the path's end at 0 and Speed
		// drops back to 0.
		Assert.Equal("(0.00, 0.00, 2.50)", walker.position.ToString());
		Assert.Equal(180, walker.rotation.eulerAngles.y, 3);
		Run("wait 1");
		Assert.Equal("(0.00, 0.00, 0.00)", walker.position.ToString());
		Assert.Equal(0, animator.parameters["Speed"]);
	}
}

using UnityEngine;
using Xunit;

public class FadeTests : GameTest
{
	[Fact]
	public void FadeLoadsTheSceneOnceCoveredThenRemovesItself()
	{
		Initiate.Fade("Demo", Color.black, 5f);
		Assert.DoesNotContain("scene 5 Demo loaded", Run("wait 0.1"));
		Assert.Contains("scene 5 Demo loaded", Run("wait 0.2"));
		Assert.NotNull(Find("Fader"));
		Run("wait 0.3");
		Assert.Null(Find("Fader"));
	}
}

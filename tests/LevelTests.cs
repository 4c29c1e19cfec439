/*
 * Plays levels from the main menu: each test seeds the level's time limit in PlayerPrefs, selects
 * the level, and then checks the spawned bike, the chase camera, the countdown, the checkpoint
 * chain with its pointer arrow, pausing, the music manager, the managers that persist across
 * scenes and the water material. Checkpoints are located under the active level's own hierarchy,
 * so each lookup also reflects whether a checkpoint was destroyed.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Water;
using Xunit;

public class LevelTests : GameTest
{
	// From the menu into level N with that much time, a few frames in.
	string Play(int level, float time)
	{
		// The limit has to be set before the level is selected; the countdown shown afterwards is
		// derived from this value.
		PlayerPrefs.SetFloat("Level" + level + "Time", time);
		return Run("wait", "click MenuManager levelSelected " + level, "wait 0.5");
	}

	/// <summary>
	/// Single throws unless Level_N has exactly one child named Checkpoints. A checkpoint that has
	/// been destroyed yields null rather than throwing, which is what the removal check relies on.
	/// </summary>
	static GameObject Checkpoint(int level, int n) =>
		Find("Level_" + level).transform.Cast<Transform>().Single(t => t.name == "Checkpoints").Cast<Transform>().FirstOrDefault(t => t.name == "Checkpoint" + n)?.gameObject;

	[Fact]
	public void LevelSpawnsTheBikeFollowsItAndCountsDown()
	{
		Play(2, 125.5f);
		Assert.True(Find("Level_2").activeSelf && !Find("Level_1").activeSelf);
		Transform bike = Find("Bike(Clone)").transform;
		Assert.Equal("(0.00, 0.00, 200.00)", bike.position.ToString());
		Assert.Equal(90, bike.localEulerAngles.y, 3);
		BikeCamera camera = Get<BikeCamera>("Main Camera");
		Assert.Same(bike, camera.target);
		Assert.Equal("Player", camera.BikerMan.name);
		// The camera sits 6 units behind the bike in x and 2.5 units above it, at the same z of
		// 200.
		Assert.Equal("(-6.00, 2.50, 200.00)", camera.transform.position.ToString());
		// 125.5 seconds shows as 02:05, with the fraction dropped. One second later the display
		// reads 02:04.
		Assert.Equal("02:05", Get<Text>("Timer").text);
		Run("wait 1");
		Assert.Equal("02:04", Get<Text>("Timer").text);
		Assert.True(PlayerPrefs.GetFloat("timeSpentInGame") > 1);
		Transform arrow = Find("arrow_pointer").transform;
		Assert.Same(Checkpoint(2, 1).transform, arrow.GetComponent<LookAtTargetController>().Target);
		Vector3 toCheckpoint = Checkpoint(2, 1).transform.position - arrow.position;
		// Scaling the arrow's forward vector to the distance should land within 1 unit of the
		// checkpoint, so the arrow must be facing it.
		Assert.True((arrow.forward * toCheckpoint.magnitude - toCheckpoint).magnitude < 1);
		Assert.True(Checkpoint(2, 1).activeSelf && !Checkpoint(2, 2).activeSelf && !Checkpoint(2, 3).activeSelf);
		// Music is switched off while a level runs, and the pause test checks that leaving the
		// level switches it back on.
		Assert.False(Get<AudioSource>("MusicManager").enabled);
	}

	[Fact]
	public void LeavingACheckpointShowsTheNextAndRemovesIt()
	{
		Play(1, 60);
		Assert.Contains("play checkpoint", Run("exit Checkpoint1 Bike(Clone)"));
		Assert.Null(Checkpoint(1, 1));
		Assert.True(Checkpoint(1, 2).activeSelf && !Checkpoint(1, 3).activeSelf);
		Assert.Same(Checkpoint(1, 2).transform, Get<LookAtTargetController>("arrow_pointer").Target);
		Assert.Contains("play click", Run("click SoundManager playSound"));
	}

	[Fact]
	public void LastCheckpointInTimeCompletesTheLevel()
	{
		Play(1, 60);
		string output = Run("exit Checkpoint1 Bike(Clone)", "exit Checkpoint2 Bike(Clone)", "exit Checkpoint3 Bike(Clone)", "wait 1.9");
		// Completion is delayed: nothing loads 1.9 s after the last checkpoint, and the
		// LevelComplete scene is loaded by 2.1 s.
		Assert.DoesNotContain("scene 3", output);
		Assert.Contains("scene 3 LevelComplete loaded", Run("wait 0.2"));
	}

	[Fact]
	public void RunningOutOfTimeFailsTheLevel()
	{
		Assert.Contains("scene 4 LevelFailed loaded", Play(1, 1) + Run("wait 3.5"));
		Run("load MainMenu");
		Play(1, 1);
		// The 1 s limit runs out before any checkpoint is touched, so reaching all three
		// afterwards still ends in LevelFailed and never reaches LevelComplete.
		string output = Run("wait 1", "exit Checkpoint1 Bike(Clone)", "exit Checkpoint2 Bike(Clone)", "exit Checkpoint3 Bike(Clone)", "wait 2.1");
		Assert.Contains("scene 4 LevelFailed loaded", output);
		Assert.DoesNotContain("scene 3", output);
	}

	[Fact]
	public void WaterFailsTheLevelOnlyForTheBikeAndStopMarkersHideForBikeParts()
	{
		Play(1, 60);
		// Only a bike part named Body hides the stop marker, and only Body touching the water
		// fails the level; a checkpoint entering either trigger has no effect.
		Run("enter Stop Checkpoint1");
		Assert.True(Find("Stop").activeSelf);
		Run("enter Stop Body");
		Assert.False(Find("Stop").activeSelf);
		Assert.DoesNotContain("scene 4", Run("enter Water Checkpoint1", "wait 2.1"));
		Assert.Contains("scene 4 LevelFailed loaded", Run("enter Water Body", "wait 2.1"));
	}

	[Fact]
	public void PauseStopsTimeAndItsButtonsResumeReplayOrLeave()
	{
		Play(1, 60);
		Assert.Contains("Unity Ads video shown", Run("key Escape"));
		Assert.True(Find("PauseCanvas").activeSelf);
		Assert.Equal(0, Time.timeScale);
		string timer = Get<Text>("Timer").text;
		// While paused, a second Escape shows no ad, and the timer text does not move across 2 s,
		// because timeScale is 0.
		Assert.DoesNotContain("Unity Ads", Run("wait 2", "key Escape"));
		Assert.Equal(timer, Get<Text>("Timer").text);
		Run("click ScriptManager resumeClicked");
		Assert.True(!Find("PauseCanvas").activeSelf && Time.timeScale == 1);
		// Both replay and returning to the menu put timeScale back to 1, so the scene that loads
		// next is not left frozen.
		Assert.Contains("scene 2 Loading loaded", Run("click ScriptManager pauseClicked", "click ScriptManager replayClicked", "wait 0.5"));
		Assert.Equal(1, Time.timeScale);
		Assert.Contains("scene 0 MainMenu loaded", Run("click ScriptManager pauseClicked", "click ScriptManager mainMenuClicked", "wait 0.5"));
		Assert.Equal(1, Time.timeScale);
		Assert.True(Get<AudioSource>("MusicManager").enabled);
	}

	[Fact]
	public void MusicPlaysReplaysChangesAndPauses()
	{
		Assert.Contains("play song1", Run("wait"));
		// The first song starts again on its own within about 5 s. changeMusic alternates between
		// song2 and song1, and pausing suppresses any restart for the whole 6 s.
		Assert.Contains("play song1", Run("wait 5.1"));
		Assert.Contains("play song2", Run("click MusicManager changeMusic"));
		Assert.Contains("play song1", Run("click MusicManager changeMusic"));
		Assert.DoesNotContain("play", Run("click MusicManager pauseMusic", "wait 6"));
		Assert.Contains("play song1", Run("click MusicManager resumeMusic"));
	}

	[Fact]
	public void OneOfEachManagerSurvivesSceneLoads()
	{
		// Loading LevelComplete and then MainMenu would create managers again; each name must
		// still match exactly one object, and the click sound must still play.
		Run("wait", "load LevelComplete", "load MainMenu", "wait");
		foreach (string name in new[] { "SoundManager", "MusicManager", "PopupManager", "AdsManager" })
			Assert.Single(Host.objects, o => o.name == name);
		Assert.Contains("play click", Run("click MenuManager playPressed"));
	}

	[Fact]
	public void WaterScriptsDriveTheDisplacementKeywordsAndTheMaterial()
	{
		Play(1, 60);
		Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON") && !Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF"));
		// Disabling the displacement component flips the keyword pair straight away, without
		// waiting for a frame.
		Get<GerstnerDisplace>("Water").enabled = false;
		Assert.True(Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_OFF") && !Shader.IsKeywordEnabled("WATER_VERTEX_DISPLACEMENT_ON"));
		Material material = Get<Renderer>("Water").sharedMaterial;
		Assert.Equal((Vector4)Find("Sun").transform.forward, material.GetVector("_WorldLightDir"));
		Vector4 offset = material.GetVector("_WaveOffset");
		// _WaveOffset changes from one frame to the next, so the waves animate.
		Run("wait");
		Assert.NotEqual(offset, material.GetVector("_WaveOffset"));
	}
}

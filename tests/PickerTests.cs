/*
 * Drags across the jet and scenario pickers on the main menu, then checks the saved choice and
 * what Play actually spawns.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The jet and scenario pickers, and what they choose for the run.</summary>
public class PickerTests : World
{
	[Theory]
	[InlineData(9999, "Jet0(Clone)")]
	[InlineData(10000, "Jet1(Clone)")]
	public void JetPickerSnapsToTheNearestJetAndLockedJetsFlyAsJetZero(int highScore, string flown)
	{
		// A drag from x 100 to 200 leaves the picker turned to 90 degrees in y, with jet 1 chosen.
		Run("wait 140", "drag 100 200", "wait 40");
		Assert.Equal(90f, GameObject.Find("JetSelection(Clone)").transform.eulerAngles.y, 2);
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentJetNo"));
		PlayerPrefs.SetInt("HighScore", highScore);
		// Jet 1 is chosen in both cases. With a high score of 9999 the run flies Jet0, and with
		// 10000 it flies Jet1.
		Assert.Equal(flown, Play().gameObject.name);
	}

	[Fact]
	public void ScenarioPickerChoosesTerrainMusicAndObstacles()
	{
		// A drag from x 700 to 800 chooses scenario 1. The asserts tie it to GameSound2, Terrain1,
		// and only Obstacle2 and Obstacle3.
		Run("wait 140", "drag 700 800", "wait 40");
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentScenarioNo"));
		Jet jet = Play();
		Assert.Equal("GameSound2", Camera.main.GetComponent<AudioSource>().clip.name);
		Assert.Equal("Terrain1", jet._matLand.mainTexture.name);
		Run("wait 60");
		var names = Manager(jet).ObstacleList.Select(go => go.name).Where(n => n.StartsWith("Obstacle"));
		Assert.NotEmpty(names);
		Assert.All(names, n => Assert.Contains(n, new[] { "Obstacle2(Clone)", "Obstacle3(Clone)" }));
	}
}

/*
 * Drives the pause pop-up and the game-over screen from a jet in play. It checks that the jet
 * stops and moves again, that retry and home replace or remove the jet, and the high score, rating
 * count and Android lines written at game over. Crash puts an obstacle 20 ahead of a cleared field
 * and runs 100 frames.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The pause pop-up and the game-over screen.</summary>
public class ScreenTests : World
{
	/// <summary>
	/// The jet is looked up again on each use, because retry and home destroy the one Play
	/// returned.
	/// </summary>
	static GameObject JetNow => GameObject.FindGameObjectWithTag("Jet");

	[Fact]
	public void PauseResumesRetriesAndGoesHome()
	{
		Run("wait 140");
		Jet jet = Play();
		ObstacleManager manager = Quiet(jet);
		Assert.Contains(Android + "3, null, null)", Run("tap PauseBtn"));
		float z = jet.transform.position.z;
		Run("wait 30");
		Assert.Equal(z, jet.transform.position.z);
		Assert.True(manager.Pause);
		Run("tap ResumeBtn");
		Assert.Equal(100f, jet.GetComponent<Rigidbody>().velocity.z, 1);
		Assert.NotNull(GameObject.Find("GameplayHUD(Clone)"));
		Run("key Escape");
		Assert.NotNull(GameObject.Find("PausePopUp(Clone)"));
		Assert.Equal(0f, jet.GetComponent<Rigidbody>().velocity.z);
		Run("key Escape");
		Assert.True(jet.transform.position.z > z + 1);
		// Retry destroys both the old jet and its manager within 10 frames. The new jet starts
		// behind z 0 with a score of 0.
		Run("tap PauseBtn", "tap RetryBtn", "wait 10");
		Assert.True(jet == null && manager == null);
		Assert.True(JetNow.transform.position.z < 0);
		Assert.Equal(0, JetNow.GetComponent<Jet>().GetScore());
		Run("wait 110", "tap PauseBtn", "tap HomeBtn", "wait 2");
		Assert.Null(JetNow);
		Assert.NotNull(GameObject.Find("MainMenu(Clone)"));
		Assert.NotNull(GameObject.Find("JetSelection(Clone)"));
		Assert.NotNull(GameObject.Find("SceneSelection(Clone)"));
	}

	string Crash(Jet jet)
	{
		Place(Quiet(jet), jet.transform.position + new Vector3(0, 0, 20));
		// The collision comes within 20 frames, and MenuTests' flight timing shows the game-over
		// screen 60 frames later. So 100 frames covers both.
		return Run("wait 100");
	}

	[Fact]
	public void GameOverSavesABeatenHighScoreAndHomeShowsIt()
	{
		Run("wait 140");
		PlayerPrefs.SetInt("HighScore", 5);
		Jet jet = Play();
		string over = Crash(jet);
		int score = jet.GetScore();
		Assert.Equal("Score: " + score, Find<Text>("Score").text);
		Assert.Equal("HighScore: " + score, Find<Text>("HighScore").text);
		Assert.Equal(score, PlayerPrefs.GetInt("HighScore"));
		// The beaten high score is saved and shown. The game over also prints a line carrying the
		// score and the lines ending in 3 and 2, and raises RateCount to 1.
		Assert.Contains(Android + "5, 1, " + score + ")", over);
		Assert.Contains(Android + "3, null, null)", over);
		Assert.Contains(Android + "2, null, null)", over);
		Assert.Equal(1, PlayerPrefs.GetInt("RateCount"));
		Run("tap HomeBtn", "wait 2");
		Assert.Equal("Score: " + score + " pts", Find<Text>("HighScore").text);
	}

	[Fact]
	public void FifthGameOverAsksForRatingAndAHigherSavedScoreStays()
	{
		Run("wait 140");
		PlayerPrefs.SetInt("HighScore", 100000);
		PlayerPrefs.SetInt("RateCount", 4);
		string over = Crash(Play());
		Assert.Equal("HighScore: 100000", Find<Text>("HighScore").text);
		Assert.Equal(100000, PlayerPrefs.GetInt("HighScore"));
		// RateCount 4 makes this the fifth game over. It prints the line ending in 10 instead of
		// the one ending in 3, and resets the count to 0.
		Assert.Contains(Android + "10, null, null)", over);
		Assert.DoesNotContain(Android + "3, null, null)", over);
		Assert.Equal(0, PlayerPrefs.GetInt("RateCount"));
		Run("key Escape", "wait 2");
		Assert.Null(GameObject.Find("GameOver(Clone)"));
		// Escape closes the game-over screen and starts a new run, with the jet back behind z 0.
		Assert.True(JetNow.transform.position.z < 0);
	}
}

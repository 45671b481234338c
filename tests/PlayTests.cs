/*
 * Places cubes and obstacles in front of a jet in play and checks the score, the progress bar, the
 * boost, near-miss chains, missiles and the submitted Android lines. Start sets the Ach0 pref
 * before take-off and clears the random field. Collect then aims a chosen cube at where it will be
 * when the jet reaches it.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>Cubes, boost, near misses and missiles, each placed ahead of a jet in play.</summary>
public class PlayTests : World
{
	public PlayTests()
	{
		// Each test begins at the open main menu, 140 frames in.
		Run("wait 140");
	}

	Jet Start(int ach0 = 0)
	{
		PlayerPrefs.SetInt("Ach0", ach0);
		Jet jet = Play();
		Quiet(jet);
		return jet;
	}

	static float Speed(Jet jet) => jet.GetComponent<Rigidbody>().velocity.z;
	static float Bar() => Find<ProgressBar>("Bar").miProgVal;

	/// <summary>Flies into one cube; it swings in x, so it is placed where it will be when the jet gets there.</summary>
	string Collect(Jet jet, string cube)
	{
		// ahead is half a second of flight, and arrival is when the jet has closed to 5 units of
		// it. At speed 100 the cube goes 50 ahead and is met 0.45 seconds from now. Its x is then
		// set to the negative of the PingPong swing at that time, so the cube is in the jet's
		// path.
		float ahead = Speed(jet) / 2, arrival = Time.time + (ahead - 5) / Speed(jet);
		Place(Manager(jet), jet.transform.position + new Vector3(-Mathf.PingPong(arrival * 10f, 10), 0, ahead), cube);
		return Run("wait 40");
	}

	[Theory]
	[InlineData(0, 1)]
	[InlineData(1, 0)]
	public void CubesScoreMoveTheBarAndTheTwentyFifthGreenSubmitsOnce(int ach0, int submitted)
	{
		Jet jet = Start(ach0);
		int score = jet.GetScore();
		Assert.Contains("Audio: PlayClipAtPoint Green", Collect(jet, "Collectable(Clone)"));
		Assert.InRange(jet.GetScore() - score, 100, 150);
		// Each green cube moves the bar by 0.1 and a red one takes it back. So ten greens fill the
		// bar to 1.
		Assert.Equal(0.1f, Bar(), 3);
		score = jet.GetScore();
		Collect(jet, "Collectable2(Clone)");
		Assert.InRange(jet.GetScore() - score, -100, -50);
		Assert.Equal(0f, Bar(), 3);
		// Counting the first green, this loop takes the greens to 26, past the 25th. With Ach0 0
		// the submit line appears exactly once; with Ach0 1 it never does.
		string all = string.Concat(Enumerable.Range(0, 25).Select(i => Collect(jet, "Collectable(Clone)")));
		Assert.Equal(submitted, Count(all, Android + "6, 1, 100)"));
	}

	[Fact]
	public void TenGreenCubesBoostUntilTheBarDrains()
	{
		Jet jet = Start();
		for (int i = 0; i < 9; i++) Collect(jet, "Collectable(Clone)");
		// The obstacle is placed before the tenth green so the test can check that boosting moves
		// it down to y -15.
		GameObject obstacle = Place(Manager(jet), jet.transform.position + new Vector3(100, 0, 300));
		Collect(jet, "Collectable(Clone)");
		AudioSource music = Camera.main.GetComponent<AudioSource>();
		// While boosted, the speed is 200, the ground texture scale is 100 and the music pitch is
		// 1.1. After 600 frames the bar has drained and they are back to 100, 20 and 1.
		Assert.Equal(200f, Speed(jet), 1);
		Assert.Equal(100f, jet._matLand.mainTextureScale.x);
		Assert.Equal(-15f, obstacle.transform.position.y);
		Assert.Equal(1.1f, music.pitch);
		Run("wait 600");
		Assert.Equal(100f, Speed(jet), 1);
		Assert.Equal(20f, jet._matLand.mainTextureScale.x);
		Assert.Equal(1f, music.pitch);
	}

	[Fact]
	public void HitWhileBoostedCostsTheBoostAndTheBarNotTheRun()
	{
		Jet jet = Start();
		for (int i = 0; i < 10; i++) Collect(jet, "Collectable(Clone)");
		Place(Manager(jet), jet.transform.position + new Vector3(0, 0, 60));
		Run("wait 30");
		Assert.Equal(100f, Speed(jet), 1);
		// Hitting an obstacle while boosted drops the speed to 100 and empties the bar. No game
		// over follows. Keys F and N then switch the speed between 200 and 100.
		Assert.Equal(0f, Bar());
		Run("wait 90");
		Assert.Null(GameObject.Find("GameOver(Clone)"));
		Run("key F");
		Assert.Equal(200f, Speed(jet), 1);
		Run("key N");
		Assert.Equal(100f, Speed(jet), 1);
	}

	[Fact]
	public void NearMissesChainWithinFiveSecondsAndTheFifteenthSubmits()
	{
		Jet jet = Start();
		Place(Manager(jet), jet.transform.position + new Vector3(14, 0, 40));
		Run("wait 30");
		Assert.Equal("+100", GameObject.Find("NearMissScore(Clone)").GetComponent<TextMesh>().text);
		// A miss on the right adds +100 with a spark 4 to the right. A second miss within the
		// chain window adds +200 with the spark 4 to the left. After 360 frames the chain starts
		// over at +100.
		Assert.Equal(jet.transform.position.x + 4, GameObject.Find("Spark(Clone)").transform.position.x, 3);
		Place(Manager(jet), jet.transform.position + new Vector3(-14, 0, 40));
		Run("wait 30");
		Assert.Contains(Engine.objects, go => go.GetComponent<TextMesh>()?.text == "+200");
		Assert.Equal(jet.transform.position.x - 4, Engine.objects.Last(go => go.name == "Spark(Clone)").transform.position.x, 3);
		Run("wait 360");
		Place(Manager(jet), jet.transform.position + new Vector3(14, 0, 40));
		int score = jet.GetScore();
		Run("wait 30");
		Assert.Equal("+100", GameObject.Find("NearMissScore(Clone)").GetComponent<TextMesh>().text);
		Assert.InRange(jet.GetScore() - score, 100, 130);
		// 3 misses so far plus these 12 make 15. They are spaced 30 apart, and the 15th sends one
		// line ending in "6, 3, 100)".
		for (int i = 0; i < 12; i++) Place(Manager(jet), jet.transform.position + new Vector3(14, 0, 40 + 30 * i));
		Assert.Equal(1, Count(Run("wait 300"), Android + "6, 3, 100)"));
	}

	[Fact]
	public void MissilesFireFromEachSlotAndDestroyWhatTheyMeet()
	{
		Jet jet = Start();
		GameObject obstacle = Place(Manager(jet), jet.transform.position + new Vector3(-2, 0, 150));
		Run("tap ShootMissileBtn");
		// Each shot hides the next missile slot, 0 and then 1. After the second shot the button is
		// disabled and the saved Missile count reads 0.
		Assert.False(jet._goJetMissile[0].activeInHierarchy);
		Run("wait 60");
		Assert.True(obstacle == null);
		Assert.NotNull(GameObject.Find("MissileExplosion(Clone)"));
		Run("tap ShootMissileBtn");
		Assert.False(jet._goJetMissile[1].activeInHierarchy);
		Assert.False(Find<Button>("ShootMissileBtn").interactable);
		Assert.Equal(0, PlayerPrefs.GetInt("Missile"));
	}

	[Fact]
	public void SpaceFiresButLeavesTheButton()
	{
		Jet jet = Start();
		Run("key Space", "key Space");
		Assert.Equal(2, Engine.objects.Count(go => go.name == "Missile(Clone)"));
		Assert.True(Find<Button>("ShootMissileBtn").interactable);
		// Two Space presses spawn two missiles. The button stays usable and the saved Missile
		// count stays 1.
		Assert.Equal(1, PlayerPrefs.GetInt("Missile"));
	}
}

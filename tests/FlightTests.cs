/*
 * Flies the game through World's typed commands and checks the intro and chase cameras, the ground
 * pieces, steering, the score text, spawned obstacles and cubes, and a crash. Most tests call
 * Quiet right after take-off so that only objects placed with Place are in the way. Each test
 * begins with 140 frames, which MenuTests shows is enough for the main menu to open.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>The intro and cameras, the ground, steering and score, obstacles and cubes, the crash.</summary>
public class FlightTests : World
{
	[Fact]
	public void IntroThenChaseCameraAndGroundAhead()
	{
		// After 30 frames of the intro the jet flies at 35 in z. The sub camera is active, level
		// with the jet in z, and turned in y. After 600 more frames it is off and the main camera
		// sits 2.5 above and 18 behind the jet.
		Run("wait 140", "tap PlayBtn", "wait 30");
		GameObject jet = GameObject.FindGameObjectWithTag("Jet");
		Quiet(jet.GetComponent<Jet>());
		CameraFollow follow = Camera.main.GetComponent<CameraFollow>();
		Assert.Equal(35f, jet.GetComponent<Rigidbody>().velocity.z, 3);
		Assert.True(follow._goSubCamara.activeInHierarchy);
		Assert.Equal(jet.transform.position.z, follow._goSubCamara.transform.position.z, 3);
		Assert.NotEqual(0f, follow._goSubCamara.transform.eulerAngles.y);
		Run("wait 600");
		Assert.False(follow._goSubCamara.activeInHierarchy);
		Assert.Equal(jet.transform.position.y + 2.5f, Camera.main.transform.position.y, 3);
		Assert.Equal(jet.transform.position.z - 18f, Camera.main.transform.position.z, 3);
		Assert.Contains(Engine.objects, go => go.name == "Ground(Clone)" && go.transform.position.z > jet.transform.position.z);
		// Going home from the pause pop-up must remove every Ground clone.
		Run("tap PauseBtn", "tap HomeBtn");
		Assert.DoesNotContain(Engine.objects, go => go.name == "Ground(Clone)");
	}

	[Theory]
	[InlineData("key LeftArrow 60", -1)]
	[InlineData("key RightArrow 60", 1)]
	[InlineData("touch 100 300 60", -1)]
	[InlineData("touch 1000 300 60", 1)]
	public void SteeringAndScore(string input, int side)
	{
		Run("wait 140");
		Jet jet = Play();
		Quiet(jet);
		Assert.Contains(Android + "1, null, null)", Run("wait 10"));
		string before = Find<Text>("Score").text;
		Run(input);
		Assert.Equal(side, System.Math.Sign(jet.transform.position.x));
		Assert.StartsWith("Score: ", Find<Text>("Score").text);
		// Substring(7) drops the "Score: " prefix. For example, "Score: 250" parses to 250.
		Assert.True(jet.GetScore() > int.Parse(before.Substring(7)));
	}

	[Fact]
	public void ObstaclesAndCubesComeAheadAndGoBehind()
	{
		// A fixed seed keeps the spawns reproducible. The farthest one should then lie 580 to 601
		// ahead of the jet.
		Random.InitState(1);
		Run("wait 140");
		Jet jet = Play();
		Run("wait 60");
		ObstacleManager manager = Manager(jet);
		Assert.NotEmpty(manager.ObstacleList);
		Assert.All(manager.ObstacleList, go => Assert.Equal(manager.transform, go.transform.parent));
		float ahead = manager.ObstacleList.Max(go => go.transform.position.z) - jet.transform.position.z;
		Assert.InRange(ahead, 580f, 601f);
		GameObject cube = manager.ObstacleList.First(go => go.name.StartsWith("Collectable"));
		float x = cube.transform.position.x;
		Run("wait 20");
		Assert.NotEqual(x, cube.transform.position.x);
		// The obstacle is placed 100 to the side and 10 ahead, so it is never hit. It still exists
		// 6 frames later, but by 16 frames the jet has passed it and it is gone.
		GameObject passed = Place(manager, jet.transform.position + new Vector3(100, 0, 10));
		Run("wait 6");
		Assert.True(passed != null);
		Run("wait 10");
		Assert.True(passed == null);
	}

	[Fact]
	public void CrashExplodesTheJetAndOpensGameOver()
	{
		Run("wait 140");
		Jet jet = Play();
		// The obstacle sits 20 straight ahead of the cleared field, so the crash is due within the
		// next 20 frames.
		Place(Quiet(jet), jet.transform.position + new Vector3(0, 0, 20));
		string crash = Run("wait 20");
		Assert.Contains("Audio: PlayClipAtPoint JetCrash", crash);
		Assert.NotNull(GameObject.Find("JetExplosion(Clone)"));
		Assert.All(jet.GetComponentsInChildren<Renderer>(), r => Assert.False(r.enabled));
		Run("wait 60");
		Assert.NotNull(GameObject.Find("GameOver(Clone)"));
	}
}

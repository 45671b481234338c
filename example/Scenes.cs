// Unity's part: the two scenes and the prefabs, as the inspector would fill them. Art is blank placeholders.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Builds both scenes for Engine.scenes; each prefab passes through Engine.Prefab so it leaves
/// Engine.objects, and only its Instantiate copies take part in frames.
/// </summary>
public static class Scenes
{
	/// <summary>
	/// The parent is set first and the position copied after, because the parent setter keeps world
	/// position: the child ends with zero local offset.
	/// </summary>
	static GameObject Child(GameObject parent, string name)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent.transform;
		go.transform.position = parent.transform.position;
		return go;
	}

	/// <summary>
	/// Returns the component, not the object; callers take .gameObject when a field wants the
	/// object.
	/// </summary>
	static T Add<T>(GameObject parent, string name) where T : Component, new() => Child(parent, name).AddComponent<T>();

	static GameObject Blank(string name) => Engine.Prefab(new GameObject(name));

	/// <summary>
	/// The size is the full box; Engine's Overlap compares centre distance against half the summed
	/// sizes.
	/// </summary>
	static GameObject Box(GameObject go, float x, float y, float z)
	{
		go.AddComponent<Collider>().size = new Vector3(x, y, z);
		return go;
	}

	static AudioClip Clip(string name) => new AudioClip { name = name };

	/// <summary>
	/// These objects stay in the scene rather than becoming prefabs, so they wake once Engine.Load
	/// finishes building.
	/// </summary>
	public static void Loading()
	{
		GameObject loading = new GameObject("Loading");
		loading.AddComponent<SpriteRenderer>();
		loading.AddComponent<LoadingScreen>();
		loading.AddComponent<AdjustSizeandPos>()._bAdjustSizeAccordingToScreen = true;
		new GameObject("UnityInteractor").AddComponent<UnityInteractor>()._fTimeGapForEachAd = 30f;
	}

	/// <summary>
	/// Only the handler and screen objects are kept out as prefabs; the sound handler, cameras,
	/// menu background, GameManager and UIHandler are live scene objects.
	/// </summary>
	public static void Game()
	{
		Material land = new Material { name = "Land" };

		SoundHandler sound = new GameObject("SoundHandler").AddComponent<SoundHandler>();
		sound._audGreen = Clip("Green"); sound._audJetCrash = Clip("JetCrash"); sound._audRed = Clip("Red");
		sound._audBtnClick = Clip("BtnClick"); sound._audBtnNearMiss = Clip("NearMiss"); sound._audMissile = Clip("Missile");
		sound._audMenuTune = Clip("MenuTune"); sound._audGameSound1 = Clip("GameSound1");
		sound._audGameSound2 = Clip("GameSound2"); sound._audGameSound3 = Clip("GameSound3");

		// Tagged MainCamera so Camera.main finds it.
		GameObject camera = new GameObject("Main Camera") { tag = "MainCamera" };
		camera.AddComponent<Camera>();
		camera.AddComponent<AudioSource>();
		CameraFollow follow = camera.AddComponent<CameraFollow>();
		follow._goSubCamara = new GameObject("SubCamera");
		follow._goSubCamara.AddComponent<Camera>();
		new GameObject("HUDCamera").AddComponent<Camera>();
		new GameObject("MenuBackground").AddComponent<AdjustSizeandPosition>()._bAdjustSizeAccordingToScreen = true;

		GameManager manager = new GameObject("GameManager").AddComponent<GameManager>();
		manager._goMainMenuHandler = MainMenuHandler();
		manager._goGameplayHandler = GameplayHandler(land);

		UIHandler ui = new GameObject("UIHandler").AddComponent<UIHandler>();
		ui._lsUIList = new List<GameObject> { MainMenuScreen(), HudScreen(), PauseScreen(), GameOverScreen() };
	}

	/// <summary>
	/// Each named button is a direct child of the canvas that holds script T, which is where
	/// Player.Tap looks for OnBtnClicked.
	/// </summary>
	static GameObject ScreenPrefab<T>(string name, out T script, params string[] buttons) where T : Component, new()
	{
		GameObject go = new GameObject(name);
		go.AddComponent<Canvas>();
		script = go.AddComponent<T>();
		foreach (string button in buttons) Add<Button>(go, button);
		return go;
	}

	static GameObject MainMenuScreen()
	{
		GameObject go = ScreenPrefab("MainMenu", out MainMenu menu, "PlayBtn", "LeaderBoard");
		menu._goHighScore = Add<Text>(go, "HighScore").gameObject;
		// SoundOn and SoundOff are Buttons too, so tap can press them.
		menu._goSoundOn = Add<Button>(go, "SoundOn").gameObject;
		menu._goSoundOff = Add<Button>(go, "SoundOff").gameObject;
		return Engine.Prefab(go);
	}

	static GameObject HudScreen()
	{
		GameObject go = ScreenPrefab("GameplayHUD", out GameplayHUD hud, "PauseBtn");
		hud._goScore = Add<Text>(go, "Score").gameObject;
		hud._goMissileBtn = Add<Button>(go, "ShootMissileBtn").gameObject;
		return Engine.Prefab(go);
	}

	/// <summary>
	/// The pause screen has no fields to fill, so its script is discarded.
	/// </summary>
	static GameObject PauseScreen() => Engine.Prefab(ScreenPrefab("PausePopUp", out PausePopUp _, "ResumeBtn", "RetryBtn", "HomeBtn"));

	static GameObject GameOverScreen()
	{
		// RetryBtn and HomeBtn share names with the pause popup's; GameObject.Find returns the
		// first active one in scene order.
		GameObject go = ScreenPrefab("GameOver", out GameOver over, "RetryBtn", "HomeBtn");
		over._goScore = Add<Text>(go, "Score").gameObject;
		over._goHighScore = Add<Text>(go, "HighScore").gameObject;
		return Engine.Prefab(go);
	}

	static GameObject MainMenuHandler()
	{
		GameObject go = new GameObject("MainMenuHandler");
		ManiMenuHandler handler = go.AddComponent<ManiMenuHandler>();

		JetSelection jets = new GameObject("JetSelection").AddComponent<JetSelection>();
		jets._fRadius = 10f; jets._vSize = Vector3.one;
		// Four selection jets, the same count as the Jet prefabs GameplayHandler builds; each item
		// is a separate Blank prefab, not a child of JetSelection.
		for (int i = 0; i < 4; i++)
		{
			GameObject item = Blank("SelectionJet" + i);
			item.AddComponent<SelectionJet>();
			jets._goSelectionItemList.Add(item);
		}
		handler._goJetSelection = Engine.Prefab(jets.gameObject);

		SceneSelection scenarios = new GameObject("SceneSelection").AddComponent<SceneSelection>();
		// Three scenarios with radius 10, placed at y -20.
		scenarios._fRadius = 10f; scenarios._vSize = Vector3.one; scenarios._vPos = new Vector3(0, -20, 0);
		for (int i = 0; i < 3; i++) scenarios._goSelectionItemList.Add(Blank("Scenario" + i));
		handler._goSceneSelection = Engine.Prefab(scenarios.gameObject);
		return Engine.Prefab(go);
	}

	static GameObject GameplayHandler(Material land)
	{
		GameplayHandler handler = new GameObject("GameplayHandler").AddComponent<GameplayHandler>();
		handler._matTerrain = land;
		handler._texTerrain = Enumerable.Range(0, 3).Select(i => new Texture { name = "Terrain" + i }).ToArray();

		ObstacleManager obstacles = new GameObject("ObstacleManager").AddComponent<ObstacleManager>();
		obstacles._fObstacleGenerationFrequency = 0.5f;
		// Six obstacles and two collectables; each element is its own prefab.
		obstacles._goObstacle = Enumerable.Range(0, 6).Select(i => Obstacle("Obstacle" + i)).ToArray();
		obstacles._goCollectable = new[] { Cube("Collectable"), Cube("Collectable2") };
		handler._goObstacleManager = Engine.Prefab(obstacles.gameObject);

		GameObject ground = new GameObject("Ground");
		ground.AddComponent<Renderer>().material = land;
		// A z scale of 10 makes planetransfer's tile length 10 × 10 = 100, so its three tiles
		// start at the jet's z and reach 300 units ahead.
		ground.transform.localScale = new Vector3(10, 1, 10);
		ground.transform.position = new Vector3(0, -15, 0);
		Engine.Prefab(ground);

		// The Rigidbody moves the missile by its velocity and makes its collider a body for
		// trigger checks.
		GameObject missile = Box(new GameObject("Missile"), 1, 1, 2);
		missile.AddComponent<Rigidbody>();
		missile.AddComponent<Missile>()._goExplosion = Blank("MissileExplosion");
		Engine.Prefab(missile);

		GameObject healthBar = new GameObject("HealthBar");
		ProgressBar bar = Add<ProgressBar>(healthBar, "Bar");
		bar.gameObject.AddComponent<Renderer>().material = new Material { name = "HealthBar" };
		// The bar child serves as its own progress object.
		bar._goProgressObj = bar.gameObject;
		Engine.Prefab(healthBar);

		GameObject label = new GameObject("NearMissScore");
		label.AddComponent<TextMesh>();
		label.AddComponent<NearMissScore>();
		Engine.Prefab(label);

		// The four jets share one missile, health bar, near-miss label and ground prefab.
		handler._goJet = Enumerable.Range(0, 4).Select(i => Jet("Jet" + i, land, missile, healthBar, label, ground)).ToArray();
		return Engine.Prefab(handler.gameObject);
	}

	static GameObject Obstacle(string name)
	{
		GameObject go = Box(new GameObject(name) { tag = "Enemy" }, 16, 14, 16);
		go.AddComponent<Renderer>();
		return Engine.Prefab(go);
	}

	static GameObject Cube(string name)
	{
		GameObject go = Box(new GameObject(name), 4, 4, 4);
		go.AddComponent<Collectable>();
		// The prefab sits at y 1; an Instantiate given a position overrides it.
		go.transform.position = new Vector3(0, 1, 0);
		return Engine.Prefab(go);
	}

	/// <summary>The NearMiss box is wider than the Plane's and set behind it, so an obstacle dead ahead hits the Plane first.</summary>
	static GameObject Jet(string name, Material land, GameObject missile, GameObject healthBar, GameObject label, GameObject ground)
	{
		GameObject go = new GameObject(name) { tag = "Jet" };
		// The jet starts at z -60; Child copies this position, so Plane sits at (0, 1, -60).
		go.transform.position = new Vector3(0, 1, -60);
		go.AddComponent<Rigidbody>();
		go.AddComponent<planetransfer>()._goGroundPlane = ground;
		Jet jet = go.AddComponent<Jet>();
		jet._fJetSpeed = 100f; jet._fTiltAngleZ = 30f; jet._fTiltAngleY = 30f; jet._fJetControlSmooth = 1f;
		jet._goMissile = missile; jet._matLand = land; jet._goHealthBar = healthBar; jet._goNearMiss = label;
		jet._goJetExplosion = Blank("JetExplosion");
		jet._goPlane = Box(Child(go, "Plane"), 4, 2, 6);
		jet._goPlane.AddComponent<Renderer>();
		jet._goPlane.AddComponent<Plane>()._goColloctable = new[] { Blank("GreenEffect"), Blank("RedEffect") };
		// Moved 6 back to z -66. Meeting a 16-deep obstacle head on, Plane overlaps once the
		// centres are 11 apart in z, at obstacle z -49, and NearMiss only at -55; sideways, an
		// obstacle 10 to 20 off in x touches NearMiss alone.
		GameObject nearMiss = Box(Child(go, "NearMiss"), 24, 2, 6);
		nearMiss.transform.position = new Vector3(0, 1, -66);
		nearMiss.AddComponent<NearMiss>()._goSpark = Blank("Spark");
		// Two missile slots, one on each side at x -2 and 2, set after Child placed them at the
		// jet.
		jet._goJetMissile = new[] { Add<Renderer>(go, "MissileSlot1").gameObject, Add<Renderer>(go, "MissileSlot2").gameObject };
		jet._goJetMissile[0].transform.position = new Vector3(-2, 0, -60);
		jet._goJetMissile[1].transform.position = new Vector3(2, 0, -60);
		return Engine.Prefab(go);
	}
}

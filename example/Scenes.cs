// The scenes of the build as code: the objects and values that a scene file would hold, with the real
// components and no art. Build order: 0 PreLoader, 1 Menu, 2 Game.
using System;
using System.Collections.Generic;
using System.IO;
using UnityEngine;

public static class Scenes
{
	public static void Register(bool mobile)
	{
		// Clearing first keeps a second call from adding duplicates. The order added is the build
		// index, so Engine.Load(0) starts at PreLoader.
		Engine.scenes.Clear();
		Engine.scenes.Add(new KeyValuePair<string, Action>("PreLoader", () => PreLoaderScene(mobile)));
		Engine.scenes.Add(new KeyValuePair<string, Action>("Menu", MenuScene));
		Engine.scenes.Add(new KeyValuePair<string, Action>("Game", () => GameScene(mobile)));
	}

	static GameObject Make(string name, Transform parent = null, float x = 0, float y = 0)
	{
		var g = new GameObject(name);
		g.transform.parent = parent;
		g.transform.localPosition = new Vector3(x, y);
		return g;
	}

	static UILabel Label(string name, Transform parent, string text)
	{
		var label = Make(name, parent).AddComponent<UILabel>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// A panel: its widget, its PanelTween, then its script; a hidden one is at alpha 0 with its widget off.
	/// </summary>
	static T Panel<T>(string name, bool shown = true, float y = 0) where T : Component
	{
		// AddComponent sends OnEnable at once, so the widget and PanelTween go on before the
		// script. A script such as C_HUDMainMenu looks up its PanelTween in OnEnable.
		var g = Make(name, null, 0, y);
		var widget = g.AddComponent<UIWidget>();
		widget.alpha = shown ? 1 : 0;
		widget.enabled = shown;
		g.AddComponent<PanelTween>();
		return g.AddComponent<T>();
	}

	static GameObject MainCamera()
	{
		var g = Make("Main Camera");
		// Camera.main finds the camera by this tag.
		g.tag = "MainCamera";
		g.transform.localPosition = new Vector3(0, 0, -10);
		g.AddComponent<Camera>();
		return g;
	}

	static void PreLoaderScene(bool mobile)
	{
		MainCamera();
		var preLoader = Make("PreLoader").AddComponent<PreLoader>();
		preLoader.CurrentBuildDevice = mobile ? PreLoader.DeviceType.Mobile : PreLoader.DeviceType.Web;
		preLoader.progressTitle = Label("Title", preLoader.transform, "Loading");
		preLoader.progressPercent = Label("Percent", preLoader.transform, "0");
		preLoader.progressBar = Make("Bar", preLoader.transform).AddComponent<UISlider>();
		Make("AudioManager").AddComponent<AudioManager>();
		var sounds = new[] { typeof(A_CLIPActivate), typeof(A_CLIPBestLevel), typeof(A_CLIPButton), typeof(A_CLIPConnected), typeof(A_CLIPCountDown), typeof(A_CLIPDeath), typeof(A_CLIPGoal), typeof(A_CLIPLevelLocked), typeof(A_CLIPSupport), typeof(A_CLIPScore), typeof(A_CLIPBonusScore), typeof(A_CLIPNoScore), typeof(A_CLIPBoost) };
		foreach (var sound in sounds)
		{
			// Each sound object is named after its script type. It gets its AudioSource before
			// that script, so the source already exists when the script receives OnEnable.
			var g = Make(sound.Name);
			g.AddComponent<AudioSource>().clip = new AudioClip { name = sound.Name };
			g.AddComponent(sound);
		}
		Make("AdManager").AddComponent<AdManager>();
		Make("GameManager").AddComponent<GameManager>();
		Make("AppController").AddComponent<AppController>();
	}

	static void MenuScene()
	{
		var camera = MainCamera();
		camera.AddComponent<ScreenShot>();
		camera.AddComponent<SimpleCapture>();
		Directory.CreateDirectory(Application.dataPath + "/screenshots");
		Make("UIManager").AddComponent<UIManager>();
		var loading = Panel<C_HUDLoading>("Loading");
		Make("ProgressBar", loading.transform).AddComponent<UIProgressBar>().gameObject.AddComponent<TweenFloat>();
		Panel<C_HUDTitle>("Title", true, 400);
		Panel<C_HUDMainMenu>("MainMenu", true, -400);
		Panel<C_HUDSettings>("Settings", false);
		Panel<C_HUDAchievements>("Achievements", false);
		Panel<C_HUDMissions>("Missions", false);
		Panel<C_HUDShopMain>("ShopMain", false);
		var tutorial = Panel<C_HUDTutorial>("Tutorial", false);
		tutorial.lineSprite = Make("Line", tutorial.transform);
		tutorial.handTween = Make("Hand", tutorial.transform).AddComponent<TweenPosition>();
		tutorial.handTween.from = new Vector3(-100, 0);
		tutorial.handTween.to = new Vector3(100, 0);
		var volume = Panel<C_HUDVolumeOnOff>("VolumeOnOff", false);
		volume.offSprite = Make("Off", volume.transform);
		Panel<C_HUDWWW>("WWW", false);
		// The scene is loaded by name, so this must match the name given in Register.
		Make("Play").AddComponent<LoadAppScene>().sceneToLoad = "Game";
		Make("MenuManager").AddComponent<MenuManager>();
	}

	static GameObject Box(GameObject g, float width, float height, bool trigger)
	{
		var box = g.AddComponent<BoxCollider2D>();
		box.size = new Vector2(width, height);
		box.isTrigger = trigger;
		return g;
	}

	/// <summary>
	/// Kept inactive, so only its copies run.
	/// </summary>
	static GameObject Prefab(string name)
	{
		var g = Make(name);
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// A crossroads on a camera of orthographic size 5: a road across and a road up, a lane each way.
	/// Each lane: x, y and turn of its spawn point at the screen's edge, then its Score trigger past the crossing.
	/// </summary>
	static readonly float[,] Lanes = { { -7, -0.5f, -90, 3, -0.5f }, { 7, 0.5f, 90, -3, 0.5f }, { 0.5f, -4.5f, 0, 0.5f, 2.5f }, { -0.5f, 4.5f, 180, -0.5f, -2.5f } };

	static void GameScene(bool mobile)
	{
		MainCamera();
		var car = Box(Prefab("Car"), 0.8f, 1.6f, false);
		car.tag = "Player";
		car.AddComponent<AudioSource>();
		var carController = car.AddComponent<CarController>();
		carController.carSpeed = 2;
		carController.honkSounds = new[] { new AudioClip { name = "Honk" } };
		carController.scoreDisplayInCollision = Prefab("Score10");
		carController.scoreDisplayInCollision2 = Prefab("Score20");
		foreach (var popup in new[] { carController.scoreDisplayInCollision, carController.scoreDisplayInCollision2 })
		{
			popup.AddComponent<Renderer>();
			popup.AddComponent<ScoreMover>();
		}
		Make("Crash", car.transform).AddComponent<Renderer>();
		// On mobile, layer 8 goes on a 1.2 by 2 trigger child, larger than the 0.8 by 1.6 car
		// body. Otherwise it goes on the car itself.
		if (mobile) Box(Make("Touch", car.transform), 1.2f, 2, true).layer = 8;
		else car.layer = 8;

		var game = Make("GameController");
		var controller = game.AddComponent<GameController>();
		controller.gameMusic = game.AddComponent<AudioSource>();
		controller.newCar = new[] { car };
		controller.reSpawnPositions = new Transform[4];
		controller.busyTriggers = new RepawnBusy[4];
		// Lane i gives slot i, so reSpawnPositions and busyTriggers share the index. Lane 0 enters
		// at x -7 on y -0.5 turned -90, and its Score trigger sits at x 3, past the crossing at 0.
		for (int i = 0; i < 4; i++)
		{
			var spawn = Box(Make("Spawn", null, Lanes[i, 0], Lanes[i, 1]), 1, 2, true);
			var score = Box(Make("Score", null, Lanes[i, 3], Lanes[i, 4]), 1, 0.2f, true);
			// Turning the Score trigger with its lane lays its 1 by 0.2 box across the road.
			spawn.transform.localRotation = score.transform.localRotation = Quaternion.Euler(0, 0, Lanes[i, 2]);
			controller.reSpawnPositions[i] = spawn.transform;
			controller.busyTriggers[i] = spawn.AddComponent<RepawnBusy>();
		}
		// A z of 1 marks a side edge, a 1 by 10 box at x 9 or -9. The others are 20 by 1 boxes at
		// y 6.5 or -6.5, beyond the view of orthographic size 5.
		foreach (var edge in new[] { new Vector3(9, 0, 1), new Vector3(-9, 0, 1), new Vector3(0, 6.5f), new Vector3(0, -6.5f) })
			Box(Make("DestroyCollider", null, edge.x, edge.y), edge.z == 1 ? 1 : 20, edge.z == 1 ? 10 : 1, false).tag = "DestroyColliders";
		if (mobile) game.AddComponent<MobileInput>();
		else game.AddComponent<KeyboardInput>();

		Make("UIManager").AddComponent<UIManager>();
		var ui = Make("GameUIManager").AddComponent<GameUIManager>();
		ui.displayScore = Label("Points", Panel<C_HUDGame>("Game").transform, "0");
		// The score board starts hidden at y 800 and the Restart panel at y -800; the tests expect
		// both at 0 after a crash.
		var board = Panel<C_HUDScoreBoard>("ScoreBoard", false, 800).transform;
		ui.animateScore = Label("Count", board, "0");
		ui.bestScore = Label("Best", board, "0");
		ui.bonusBestSprite = Make("NewBest", board);
		ui.skipButton = Make("Skip", board);
		Panel<C_HUDRestart>("Restart", true, -800);
		Panel<C_HUDPauseMenu>("PauseMenu", false);
		Panel<C_HUDDeathScreen>("DeathScreen");
		Panel<C_HUDShowBestStreak>("ShowBestStreak").gameObject.AddComponent<Animation>();
		Label("Text", Panel<C_HUDMessages>("Messages").transform, "");
		var level = Panel<C_HUDShowLevel>("ShowLevel");
		level.childGameLevelDigits = Label("Digits", level.transform, "1");
		// The tests expect these corners to give the UI camera a rect of (0.25, 0.25, 0.5, 0.5)
		// and an orthographic size of 0.5.
		var viewport = Make("UICamera").AddComponent<UIViewport>();
		viewport.topLeft = Make("TopLeft", null, -3.75f, 2.5f).transform;
		viewport.bottomRight = Make("BottomRight", null, 3.75f, -2.5f).transform;
	}
}

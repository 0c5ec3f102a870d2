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
		Make("Play").AddComponent<LoadAppScene>().sceneToLoad = "Game";
		Make("MenuManager").AddComponent<MenuManager>();
	}

	static void GameScene(bool mobile)
	{
	}
}

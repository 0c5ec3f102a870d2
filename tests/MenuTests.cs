/*
 * Checks the PreLoader (Boot(0)), the Menu (Boot(1)) and the UI, audio, preference and ad helpers
 * they share. Game time is advanced with Frame and Program.Wait, and results are read from
 * widgets, the loaded scene name, PlayerPrefs, written files and captured log output. Fades and
 * tweens are checked once part-way and once done, which pins both their rate and their end value.
 * Several checks lean on the stubs: every scene counts as streamed, OpenURL only logs, and
 * screenshots are blank PNGs.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class MenuTests
{
	[Fact]
	public void WebPreloaderFollowsTheStreamThenLoadsTheMenuHalfASecondLater()
	{
		Boot(0);
		Frame();
		// The stub reports every scene in the build as fully streamed, so on the web path the bar
		// is full on the first frame; the menu follows between 0.4 and 0.6 s later.
		Assert.Equal(1f, Get<UISlider>("Bar").value);
		Assert.Equal("100", Get<UILabel>("Percent").text);
		Program.Wait(0.4f);
		Assert.Equal("PreLoader", Engine.loadedLevelName);
		Program.Wait(0.2f);
		Assert.Equal("Menu", Engine.loadedLevelName);
	}

	[Fact]
	public void MobilePreloaderEasesTheBarThenSnapsTo100AndLoadsTheMenu()
	{
		Boot(0, mobile: true);
		var bar = Get<UISlider>("Bar");
		var percent = Get<UILabel>("Percent");
		// On mobile the bar stays at 0 for at least 1.9 s. At 4.9 s it is part-way, with the label
		// showing the rounded percent plus " %" (0.37 gives "37 %"). Within 1000 frames it snaps
		// to exactly 1 and "100 %", and the menu loads only after a further wait.
		Program.Wait(1.9f);
		Assert.Equal(0f, bar.value);
		Program.Wait(3);
		Assert.InRange(bar.value, 0.01f, 0.98f);
		Assert.Equal(Mathf.Round(bar.value * 100) + " %", percent.text);
		for (int i = 0; i < 1000 && percent.text != "100 %"; i++) Frame();
		Assert.Equal(1f, bar.value);
		Assert.Equal("PreLoader", Engine.loadedLevelName);
		Program.Wait(0.6f);
		Assert.Equal("Menu", Engine.loadedLevelName);
	}

	[Fact]
	public void MenuFadesTheLoadingPanelAndSlidesTitleAndMainMenuIn()
	{
		Boot(1);
		// Within 0.6 s the loading panel has faded out and been disabled, and Title and MainMenu
		// have slid to zero.
		Assert.NotEqual(Vector3.zero, Find("Title").transform.localPosition);
		Program.Wait(0.6f);
		Assert.Equal(0f, Get<UIWidget>("Loading").alpha);
		Assert.False(Get<UIWidget>("Loading").enabled);
		Assert.Equal(Vector3.zero, Find("Title").transform.localPosition);
		Assert.Equal(Vector3.zero, Find("MainMenu").transform.localPosition);
	}

	[Fact]
	public void EachPanelClosesBackToTheMainMenu()
	{
		Boot(1);
		Program.Wait(0.6f);
		// Each entry is split on its space into a panel and the close message sent to it:
		// "Settings OnCloseSettings" sends OnCloseSettings to Settings.
		var closes = new[] { "Settings OnCloseSettings", "Achievements OnCloseAchievements", "Missions OnCloseMissions", "ShopMain OnCloseShopMain", "Tutorial OnClose" };
		foreach (var close in closes.Select(c => c.Split(' ')))
		{
			UIManager.I.FadeOutContainers(C_HUDMainMenu.I.PT);
			UIManager.I.FadeInContainers(Get<PanelTween>(close[0]));
			Program.Wait(0.2f);
			Program.Send(close[0], close[1]);
			Program.Wait(0.2f);
			Assert.Equal(1f, Get<UIWidget>("MainMenu").alpha);
			Assert.Equal(0f, Get<UIWidget>(close[0]).alpha);
			Assert.False(Get<UIWidget>(close[0]).enabled);
		}
	}

	[Fact]
	public void GoBackShowsTheLastStoredGroupOnlyAndPopsIt()
	{
		Boot(1);
		Program.Wait(0.6f);
		// Two groups are stored, [Settings] then [Missions, ShopMain]. GoBack shows only the
		// newest group, hides MainMenu and Settings, and pops that group.
		UIManager.I.ContainersToGoBackToLater(C_HUDSettings.I.PT);
		UIManager.I.ContainersToGoBackToLater(C_HUDMissions.I.PT, C_HUDShopMain.I.PT);
		UIManager.I.GoBack();
		Program.Wait(0.2f);
		Assert.Equal(new[] { 0f, 0f, 1f, 1f }, new[] { "MainMenu", "Settings", "Missions", "ShopMain" }.Select(p => Get<UIWidget>(p).alpha));
		Assert.Single(UIManager.I.LastWindows);
		// The second GoBack shows Settings and empties the store. The third finds nothing, and the
		// check below shows Settings is left visible.
		UIManager.I.GoBack();
		UIManager.I.GoBack();
		Program.Wait(0.2f);
		Assert.Equal(new[] { 1f, 0f, 0f }, new[] { "Settings", "Missions", "ShopMain" }.Select(p => Get<UIWidget>(p).alpha));
		Assert.Empty(UIManager.I.LastWindows);
	}

	[Fact]
	public void TutorialLineShowsForTwoSecondsThenTheHandReplaysFromItsStart()
	{
		Boot(1);
		Frame();
		var line = Find("Line");
		var hand = Find("Hand").transform;
		Assert.False(line.activeSelf);
		C_HUDTutorial.I.OnLineDisplay();
		// The hand is moved to x 50 after the line appears, so the later checks show the replay
		// restarts near -100 instead of going on from where the hand stands.
		hand.localPosition = new Vector3(50, 0);
		Program.Wait(1.9f);
		Assert.True(line.activeSelf);
		Program.Wait(0.14f);
		Assert.False(line.activeSelf);
		Assert.InRange(hand.localPosition.x, -100, -90);
		Program.Wait(1);
		Assert.Equal(100, hand.localPosition.x);
	}

	[Fact]
	public void SoundToggleSilencesEveryClipThenRestoresThem()
	{
		Boot(1);
		Frame();
		var sources = Object.FindObjectsOfType(typeof(VolumeTween)).Cast<VolumeTween>().Select(v => v.GetComponent<AudioSource>()).ToList();
		// One toggle sets every VolumeTween's source to 0 and shows Off; a second toggle brings
		// them all back to 1.
		C_HUDVolumeOnOff.I.ToggleAudioVolume();
		Assert.All(sources, s => Assert.Equal(0f, s.volume));
		Assert.True(Find("Off").activeSelf);
		Program.Wait(0.2f);
		C_HUDVolumeOnOff.I.ToggleAudioVolume();
		Assert.All(sources, s => Assert.Equal(1f, s.volume));
		Assert.False(Find("Off").activeSelf);
	}

	[Fact]
	public void LinksOpenTheirFourAddresses()
	{
		Boot(1);
		var log = Log(() =>
		{
			foreach (var link in new[] { "OnClickedLogo", "OnClickedMoreGames", "OnClickedPreLoader", "OnClickedWebSite" }) Program.Send("WWW", link);
		});
		// The stub OpenURL logs "OpenURL " plus the address, so the lines with that prefix are the
		// links opened, in order.
		var urls = log.Split('\n').Where(l => l.StartsWith("OpenURL ")).ToArray();
		Assert.Equal(4, urls.Length);
		Assert.Contains("utm_content=Logo&", urls[0]);
		Assert.Contains("utm_content=MoreGames&", urls[1]);
		Assert.Contains("utm_content=PreLoader&", urls[2]);
		Assert.Equal("OpenURL http://www.gamesite.example", urls[3].Trim());
	}

	[Fact]
	public void LoadAppSceneLoadsNowOrAfterItsDelayAndQuits()
	{
		Boot(1);
		// Application.Quit here only sets Engine.quit. The second boot checks that with
		// loadWithDelay set, Game loads between 0.9 and 1.1 s after the call.
		Get<LoadAppScene>("Play").OnQuitApplication();
		Assert.True(Engine.quit);
		Program.Send("Play", "OnLoadLevel");
		Assert.Equal("Game", Engine.loadedLevelName);

		Boot(1);
		var play = Get<LoadAppScene>("Play");
		play.loadWithDelay = true;
		play.OnLoadLevel();
		Program.Wait(0.9f);
		Assert.Equal("Menu", Engine.loadedLevelName);
		Program.Wait(0.2f);
		Assert.Equal("Game", Engine.loadedLevelName);
	}

	[Fact]
	public void SkipAppSceneLoadsItsSceneAtStartOnlyWhenSet()
	{
		Boot(1);
		// A SkipAppScene with skipScene left false does nothing. The one with skipScene set loads
		// its scene on the frame after it is added.
		var skip = Find("Play").AddComponent<SkipAppScene>();
		skip.sceneTo = "Game";
		Frame();
		Assert.Equal("Menu", Engine.loadedLevelName);
		Find("MenuManager").AddComponent<SkipAppScene>().skipScene = true;
		Find("MenuManager").GetComponent<SkipAppScene>().sceneTo = "Game";
		Frame();
		Assert.Equal("Game", Engine.loadedLevelName);
	}

	[Fact]
	public void AudioFadesReachTheirTargetsAndDisableSilentSources()
	{
		Boot(0);
		var goal = A_CLIPGoal.I.VT;
		var source = goal.GetComponent<AudioSource>();
		// A 0.5 s fade-out is part-way at 0.3 s and at 0.5 s has reached 0 and disabled the
		// source.
		Assert.True(goal.IsVolume);
		AudioManager.I.FadeOutAudioWithTime(goal, 0.5f);
		Program.Wait(0.3f);
		Assert.InRange(source.volume, 0.1f, 0.9f);
		Program.Wait(0.2f);
		Assert.Equal(0f, source.volume);
		Assert.False(source.enabled);

		// FadeInAudios leaves the silenced, disabled source at 0 after 0.2 s, while
		// FadeInAudioWithTime over 0.2 s restores volume 1 and enables it.
		AudioManager.I.FadeInAudios(goal);
		Program.Wait(0.2f);
		Assert.Equal(0f, source.volume);
		Assert.False(source.enabled);

		AudioManager.I.FadeInAudioWithTime(goal, 0.2f);
		Program.Wait(0.2f);
		Assert.Equal(1f, source.volume);
		Assert.True(source.enabled);

		AudioManager.I.FadeInAudiosToVolume(0.4f, goal);
		Assert.True(source.isPlaying);
		goal.FadeAudioOutIn();
		Program.Wait(0.2f);
		Assert.Equal(1f, source.volume);
		AudioManager.I.FadeOutAllAudios();
		Program.Wait(0.2f);
		Assert.All(Object.FindObjectsOfType(typeof(AudioSource)).Cast<AudioSource>(), s => Assert.Equal(0f, s.volume));
	}

	[Fact]
	public void PanelFadesReachTheirTargetsAndDisableHiddenWidgets()
	{
		Boot(1);
		var widget = Get<UIWidget>("Settings");
		var panel = Get<PanelTween>("Settings");
		UIManager.I.FadeInContainers(panel);
		Program.Wait(0.1f);
		Assert.Equal(1f, widget.alpha);
		Assert.True(widget.enabled);
		UIManager.I.FadeOutContainers(panel);
		Program.Wait(0.1f);
		Assert.Equal(0f, widget.alpha);
		Assert.False(widget.enabled);

		// SetAlpha re-enables the widget. From 0.5, a 0.4 s fade-out falls 1.25 per second, so
		// after 0.2 s the alpha is near 0.25.
		panel.SetAlpha(0.5f);
		Assert.True(widget.enabled);
		UIManager.I.FadeOutContainerWithTime(panel, 0.4f);
		Program.Wait(0.2f);
		Assert.InRange(widget.alpha, 0.2f, 0.3f);
		panel.FadeContainerToAlpha(0.6f);
		Program.Wait(0.1f);
		Assert.Equal(0.6f, widget.alpha, 3);
		UIManager.I.FadeOutAllContainers();
		Program.Wait(0.1f);
		Assert.All(Object.FindObjectsOfType(typeof(PanelTween)).Cast<PanelTween>(), p => Assert.False(p.IsVisible));
	}

	[Fact]
	public void NGUIHelperRunsTheTweenOnTheObjectOrDoesNothing()
	{
		Boot(0);
		NGUIHelper.OnUILabelSetText(Find("Percent"), "42");
		Assert.Equal("42", Get<UILabel>("Percent").text);

		Boot(1);
		var hand = Find("Hand");
		// The target is a Vector2; the check takes x and y from it and expects z to be -1.
		NGUIHelper.OnUITweenPosition(hand, 0.5f, new Vector2(0, 0), new Vector2(10, 20));
		NGUIHelper.OnUITweenAlpha(Find("Tutorial"), 0.2f, 0, 0.5f);
		// The same fade that takes Tutorial to 0.5 leaves Settings at 0, and a scale toward (0, 1)
		// leaves the hand's x at 1. These are the do-nothing cases the test's name refers to.
		NGUIHelper.OnUITweenAlpha(Find("Settings"), 0.2f, 0, 0.5f);
		NGUIHelper.OnUITweenScale(hand, 0.2f, Vector2.up, Vector2.up);
		Program.Wait(0.5f);
		Assert.Equal(new Vector3(10, 20, -1), hand.transform.localPosition);
		Assert.Equal(0.5f, Get<UIWidget>("Tutorial").alpha);
		Assert.Equal(0f, Get<UIWidget>("Settings").alpha);
		Assert.Equal(1f, hand.transform.localScale.x);
	}

	[Fact]
	public void PlayerPrefsXStoresBoolsAsOneOrZeroWithADefaultForAMissingKey()
	{
		Boot(0);
		// True is stored as 1 and false as 0. A missing key gives the default passed in, or false
		// when none is passed.
		PlayerPrefsX.SetBool("sound", true);
		Assert.Equal(1, PlayerPrefs.GetInt("sound"));
		Assert.True(PlayerPrefsX.GetBool("sound", false));
		PlayerPrefsX.SetBool("sound", false);
		Assert.Equal(0, PlayerPrefs.GetInt("sound"));
		Assert.False(PlayerPrefsX.GetBool("sound", true));
		Assert.True(PlayerPrefsX.GetBool("never", true));
		Assert.False(PlayerPrefsX.GetBool("never"));
	}

	[Fact]
	public void ScreenshotKeysWriteBlankPNGsOfTheScreensSize()
	{
		Boot(1);
		var shot = Application.dataPath + "/screenshots/testscreen-0.png";
		var capture = Path.Combine(Application.dataPath, "screenshot0.png");
		// The old files are deleted first so output from an earlier run cannot satisfy the checks.
		File.Delete(shot);
		File.Delete(capture);
		Frame();
		// Keys are seen for one frame only. The capture file is expected at twice the screen
		// width, as CaptureScreenshot gives with superSize 2.
		Input.PressKey("k");
		Input.PressKey("c");
		Program.Wait(0.1f);
		foreach (var file in new[] { shot, capture })
		{
			var png = File.ReadAllBytes(file);
			Assert.Equal(new byte[] { 137, 80, 78, 71 }, png.Take(4));
			// The width is the big-endian int at bytes 16 to 19, after the 8-byte signature and
			// the IHDR chunk's 4-byte length and 4-byte type.
			int width = png[16] << 24 | png[17] << 16 | png[18] << 8 | png[19];
			Assert.Equal(file == shot ? Screen.width : Screen.width * 2, width);
		}
	}

	[Fact]
	public void AdCallsReachTheAdStandIn()
	{
		// Boot runs inside Log so the init line is captured as well. Exactly six lines must
		// appear, in order, each starting with its expected text.
		var log = Log(() =>
		{
			Boot(0);
			AdManager.I.DisplayBanner();
			AdManager.I.RequestAdMobInter();
			AdManager.I.DisplayAdMobInter();
			AdManager.I.RequestChartBoostInter();
			AdManager.I.DisplayChartBoostInter();
		});
		var expected = new[] { "AdMob init", "AdMob banner", "AdMob interstitial requested", "AdMob interstitial shown", "Chartboost interstitial cached", "Chartboost interstitial shown" };
		var lines = log.Split('\n').Where(l => l.Length > 0).ToArray();
		Assert.Equal(expected.Length, lines.Length);
		Assert.All(expected.Zip(lines), p => Assert.StartsWith(p.First, p.Second));
	}

	[Fact]
	public void MemoryWarningRunsAndTheControllerSurvivesSceneLoads()
	{
		Boot(0);
		Frame();
		Program.Send("AppController", "iOSMemoryWarningReceiver");
		Application.LoadLevel("Menu");
		Frame();
		Assert.Equal("Menu", Engine.loadedLevelName);
		Assert.NotNull(Get<AppController>("AppController"));
	}

	[Fact]
	public void ProgressBarSweepsFromZeroToOneAndStartsAgain()
	{
		Boot(1);
		var bar = Get<UIProgressBar>("ProgressBar");
		// Samples the bar over 120 frames. The first exact 1 must come after the first frame, a
		// value of 0 or less must follow it, and a positive value after that shows the sweep
		// started again.
		var values = Enumerable.Range(0, 120).Select(i => { Frame(); return bar.value; }).ToList();
		int full = values.IndexOf(1f);
		Assert.True(full > 0);
		var swept = values.Skip(full).SkipWhile(v => v > 0).ToList();
		Assert.NotEmpty(swept);
		Assert.Contains(swept, v => v > 0);
	}
}

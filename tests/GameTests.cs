/*
 * Checks the Game scene end to end. Boot(2) loads it, Frame and Program.Wait move game time
 * forward, and Program.Pointer plays a press at one screen point and a release at another; the
 * mobile tests pass true as its first argument. Find, Get, Log and Program.Send reach objects,
 * captured output and messages. Quiet and Car let a test place its own cars with no spawns in the
 * way, Screen gives the pixel to press, and Playing tells whether a clip's source was started.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class GameTests
{
	/// <summary>
	/// The Game scene with every spawn slot marked busy, so only the cars that a test places run.
	/// </summary>
	static void Quiet(bool mobile = false)
	{
		Boot(2, mobile);
		foreach (var slot in GameController.I.busyTriggers) slot.isBusy = true;
	}

	/// <summary>
	/// Places the first car prefab at (x, y), turned by turn degrees about z, then runs one frame
	/// so its components are started before the test drives it.
	/// </summary>
	static CarController Car(float x, float y, float turn)
	{
		var car = (GameObject)Object.Instantiate(GameController.I.newCar[0], new Vector3(x, y), Quaternion.Euler(0, 0, turn));
		Frame();
		return car.GetComponent<CarController>();
	}

	/// <summary>
	/// With the stub camera one world unit is Screen.height / (2 × orthographicSize) pixels, which
	/// is 64 at the default size 5 on the 640-pixel screen.
	/// </summary>
	static Vector3 Screen(CarController car) { return Camera.main.WorldToScreenPoint(car.transform.position); }

	/// <summary>
	/// Reads the last object of type T found. The stub source has no clip length, so isPlaying
	/// stays true from Play until Stop.
	/// </summary>
	static bool Playing<T>() where T : Component { return Object.FindObjectsOfType(typeof(T)).Cast<Component>().Last().GetComponent<AudioSource>().isPlaying; }

	[Fact]
	public void CarsSpawnAtFreeSlotsAndDrive()
	{
		Boot(2);
		// After one frame exactly one car is out, standing on a respawn point, and the slot chosen
		// by randomValue is marked busy.
		Frame();
		var car = Engine.Objects.Single(g => g.name == "Car(Clone)");
		Assert.Contains(GameController.I.reSpawnPositions, p => p.position.x == car.transform.position.x && p.position.y == car.transform.position.y);
		Assert.True(GameController.I.busyTriggers[GameController.I.randomValue].isBusy);
		var start = car.transform.position;
		// Moving more than 0.9 units in 0.5 s means a speed above 1.8 units per second.
		Program.Wait(0.5f);
		Assert.True(Vector3.Distance(start, car.transform.position) > 0.9f);
	}

	[Fact]
	public void ACarPassingTheCrossingScoresTenAndItsPopupRisesAndGoes()
	{
		Quiet();
		// From x = 2, facing -90 degrees, the car passes the crossing within 0.4 s, which scores
		// 10 and switches it to DOUBLESPEED.
		var car = Car(2, -0.5f, -90);
		Program.Wait(0.4f);
		Assert.Equal(10, GameUIManager.I.gameScore);
		Assert.Equal("10", Get<UILabel>("Points").text);
		Assert.Equal(CarController.carStates.DOUBLESPEED, car.currentState);
		var popup = Find("Score10(Clone)");
		// One second after scoring, the popup has risen to y 2.5 and the car has been destroyed;
		// two seconds more and the popup is gone too.
		Program.Wait(1);
		Assert.Equal(2.5f, popup.transform.position.y, 3);
		Assert.True(car == null);
		Program.Wait(2);
		Assert.True(popup == null);
	}

	[Fact]
	public void ABoostedCarScoresTwenty()
	{
		Quiet();
		// Boosting the car before it reaches the crossing doubles the points to 20 and spawns the
		// matching popup.
		Car(2, -0.5f, -90).MoveCarFast();
		Program.Wait(0.2f);
		Assert.Equal(20, GameUIManager.I.gameScore);
		Assert.NotNull(Find("Score20(Clone)"));
	}

	[Fact]
	public void AClickStopsOrStartsACarAndADragBoostsItWithOneBoostSound()
	{
		Quiet();
		var car = Car(-5, -0.5f, -90);
		var at = Screen(car);
		// A click 100 pixels below the car misses it. The car's point is then read again because
		// it has moved, and the second click on it reuses that point because a stopped car stays
		// put.
		Program.Pointer(false, at.x, at.y - 100, at.x, at.y - 100);
		Assert.Equal(CarController.carStates.NORMALSPEED, car.currentState);
		at = Screen(car);
		Program.Pointer(false, at.x, at.y, at.x, at.y);
		Assert.Equal(CarController.carStates.STOP, car.currentState);
		Program.Pointer(false, at.x, at.y, at.x, at.y);
		Assert.Equal(CarController.carStates.NORMALSPEED, car.currentState);
		Assert.False(Playing<A_CLIPBoost>());
		at = Screen(car);
		// A 40-pixel horizontal drag across the car boosts it and starts the boost clip.
		Program.Pointer(false, at.x - 20, at.y, at.x + 20, at.y);
		Assert.Equal(CarController.carStates.DOUBLESPEED, car.currentState);
		Assert.True(Playing<A_CLIPBoost>());
		// The clip is stopped by hand so the next check can see whether a second drag on an
		// already boosted car plays it again; it must not.
		A_CLIPBoost.I.GetComponent<AudioSource>().Stop();
		at = Screen(car);
		Program.Pointer(false, at.x - 20, at.y, at.x + 20, at.y);
		Assert.False(Playing<A_CLIPBoost>());
	}

	[Fact]
	public void ATapStopsOrStartsACarAndASwipeBoostsIt()
	{
		Quiet(mobile: true);
		var car = Car(-5, -0.5f, -90);
		var at = Screen(car);
		// On the touch path a tap 100 pixels above the car misses it, taps on it stop and restart
		// it, and a 30-pixel swipe boosts it.
		Program.Pointer(true, at.x, at.y + 100, at.x, at.y + 100);
		Assert.Equal(CarController.carStates.NORMALSPEED, car.currentState);
		at = Screen(car);
		Program.Pointer(true, at.x, at.y, at.x, at.y);
		Assert.Equal(CarController.carStates.STOP, car.currentState);
		Program.Pointer(true, at.x, at.y, at.x, at.y);
		Assert.Equal(CarController.carStates.NORMALSPEED, car.currentState);
		at = Screen(car);
		Program.Pointer(true, at.x, at.y, at.x + 30, at.y);
		Assert.Equal(CarController.carStates.DOUBLESPEED, car.currentState);
		Assert.True(Playing<A_CLIPBoost>());
	}

	[Fact]
	public void ACrashStopsTheGameCountsTheScoreAndKeepsANewBest()
	{
		Quiet();
		// The two cars stand 0.8 units apart facing the same way. One frame after the second
		// appears, the crash has stopped the game, played the death clip, muted the music and left
		// both cars' first child renderers on.
		var first = Car(-2, -0.5f, -90);
		GameUIManager.I.UpdateScore(30);
		var second = Car(-1.2f, -0.5f, -90);
		Frame();
		Assert.True(GameController.I.stopGame);
		Assert.True(Playing<A_CLIPDeath>());
		Assert.Equal(0f, GameController.I.gameMusic.volume);
		Assert.True(first.transform.GetChild(0).renderer.enabled && second.transform.GetChild(0).renderer.enabled);
		// By 0.6 s the scoreboard is in place. Two seconds later the count is still running,
		// between 1 and 29, and Skip is shown.
		Program.Wait(0.6f);
		Assert.Equal(Vector3.zero, Find("ScoreBoard").transform.localPosition);
		Assert.Equal(1f, Get<UIWidget>("ScoreBoard").alpha);
		Program.Wait(2);
		Assert.True(Find("Skip").activeSelf);
		Assert.InRange(int.Parse(Get<UILabel>("Count").text), 1, 29);
		// Skipping jumps the count to 30. Because that beats the stored best, it is shown and
		// saved as highscore, NewBest and the bonus clip appear instead of the no-score clip, and
		// one ad round is counted.
		Program.Send("GameUIManager", "BreakScoreAnimation");
		Program.Wait(0.6f);
		Assert.Equal("30", Get<UILabel>("Count").text);
		Assert.Equal("30", Get<UILabel>("Best").text);
		Assert.Equal(30, PlayerPrefs.GetInt("highscore"));
		Assert.True(Find("NewBest").activeSelf);
		Assert.True(Playing<A_CLIPBonusScore>());
		Assert.False(Playing<A_CLIPNoScore>());
		Assert.Equal(Vector3.zero, Find("Restart").transform.localPosition);
		Assert.Equal(1, AdManager.I.adCounter);
	}

	[Fact]
	public void AScoreEqualToTheBestIsNoNewBest()
	{
		Quiet();
		// Storing a best equal to the final score checks that only a strictly higher score counts
		// as a new best.
		PlayerPrefs.SetInt("highscore", 20);
		Car(-2, -0.5f, -90);
		GameUIManager.I.UpdateScore(20);
		Car(-1.2f, -0.5f, -90);
		Program.Wait(4);
		Assert.Equal("20", Get<UILabel>("Count").text);
		Assert.False(Find("NewBest").activeSelf);
		Assert.False(Playing<A_CLIPBonusScore>());
	}

	[Fact]
	public void AZeroScorePlaysTheNoScoreSoundAndAdsComeOnRoundsOneAndThree()
	{
		Boot(2);
		// Three crash rounds at score 0 in one boot, each ending in a restart. Each round's log is
		// kept so the ad pattern can be read: a request in round 1, nothing in round 2, and a
		// shown interstitial in round 3, after which the counter is back at 0.
		var logs = Enumerable.Range(0, 3).Select(round =>
		{
			// The slots are marked busy again every round because each restart loads the Game
			// scene anew.
			foreach (var slot in GameController.I.busyTriggers) slot.isBusy = true;
			Car(-2, -0.5f, -90);
			Car(-1.2f, -0.5f, -90);
			var log = Log(() => Program.Wait(2.2f));
			Assert.True(Playing<A_CLIPNoScore>());
			Assert.Equal("0", Get<UILabel>("Best").text);
			Program.Send("Restart", "OnPressRestart");
			return log;
		}).ToArray();
		Assert.Contains("interstitial requested", logs[0]);
		Assert.DoesNotContain("interstitial", logs[1]);
		Assert.Contains("interstitial shown", logs[2]);
		Assert.Equal(0, AdManager.I.adCounter);
	}

	[Fact]
	public void AfterTheRoundRestartMenuAndHomeLoadTheirScenes()
	{
		Boot(2);
		Program.Send("Restart", "OnPressRestart");
		Assert.Equal("Game", Engine.loadedLevelName);
		Program.Send("Restart", "OnPressMenu");
		Assert.Equal("Menu", Engine.loadedLevelName);
		// Application.LoadLevel only queues the scene for the end of the frame, so one Frame is
		// run before C_HUDPauseMenu.I is used and another before the PreLoader load shows.
		Application.LoadLevel("Game");
		Frame();
		C_HUDPauseMenu.I.DisplayHome();
		Frame();
		Assert.Equal("PreLoader", Engine.loadedLevelName);
	}

	[Fact]
	public void HUDHelpersSetTheirLabelsAndTheStreakAnimationResetsTheScale()
	{
		Boot(2);
		Frame();
		// Both helpers write straight to their labels; a negative level is shown as it is.
		C_HUDMessages.I.SetMessageText("Go");
		Assert.Equal("Go", Get<UILabel>("Text").text);
		C_HUDShowLevel.I.SetGameLevel(-3);
		Assert.Equal("-3", Get<UILabel>("Digits").text);
		var streak = Find("ShowBestStreak").transform;
		C_HUDShowBestStreak.I.TriggerButtonAnimation();
		// The scale is set after the trigger. The checks then show the animation keeps it for 0.9
		// s and has reset it to (0.8, 1, 1) by 1.1 s.
		streak.localScale = new Vector3(1.2f, 1.2f, 1);
		Assert.True(Playing<A_CLIPBestLevel>());
		Program.Wait(0.9f);
		Assert.Equal(1.2f, streak.localScale.x);
		Program.Wait(0.2f);
		Assert.Equal(new Vector3(0.8f, 1, 1), streak.localScale);
		// These four tween callbacks must write nothing to the log.
		var log = Log(() =>
		{
			C_HUDRestart.I.OnTweenForward();
			C_HUDRestart.I.OnTweenReverse();
			C_HUDScoreBoard.I.OnTweenForward();
			C_HUDTitle.I.OnTweenReverse();
		});
		Assert.Equal("", log);
	}

	[Fact]
	public void ViewportCameraFollowsItsCorners()
	{
		Boot(2);
		Frame();
		var camera = Get<Camera>("UICamera");
		// The UI camera starts as the middle half of the screen, with its orthographic size equal
		// to the rect height, 0.5.
		Assert.Equal(new Rect(0.25f, 0.25f, 0.5f, 0.5f), camera.rect);
		Assert.Equal(0.5f, camera.orthographicSize);
		// If the main camera sits at the origin with the stub's default size 5, the point (-7.5,
		// 5) is the screen's top-left corner. That matches the new rect, which now reaches the
		// left and top edges, and the size again follows the height, 0.75.
		Find("TopLeft").transform.position = new Vector3(-7.5f, 5);
		Frame();
		Assert.Equal(new Rect(0, 0.25f, 0.75f, 0.75f), camera.rect);
		Assert.Equal(0.75f, camera.orthographicSize);
	}
}

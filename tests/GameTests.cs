/*
 * Plays the game scene through the shared Game harness. Each test enters practice or two-player
 * mode from the main menu and feeds typed lines: shots, collisions, triggers, rests, mouse moves
 * and waits. It then checks positions, which objects are shown, the game's static fields and the
 * printed sound, ad and analytics lines. The engine and the game's statics are global and tests
 * run one at a time, so some tests set statics before playing to make their checks independent of
 * earlier tests.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// What the game scene does, played from the main menu.
/// </summary>
public class GameTests : Game
{
	/// <summary>
	/// Straight-line length of a minus b, worked out in double precision; also used as a speed by
	/// measuring a velocity against Vector3.zero.
	/// </summary>
	static float Distance(Vector3 a, Vector3 b)
	{
		Vector3 d = a - b;
		return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
	}

	[Fact]
	public void StartRacksTheBallsAndResetsCountersAndHud()
	{
		// Set the counters to nonzero values before entering practice, so the zero sum below
		// proves the start resets both rather than finding them already zero from an earlier test.
		OtherBalls.counter1 = 3;
		OtherBalls.practicemodeCounter = 5;
		Practice();
		Assert.True(Get<MouseOrbit>("Main Camera").enabled);
		// Positions are compared exactly, so any change to the rack or the cue ball's start spot
		// must update these vectors.
		Assert.Equal(new Vector3(6.5f, 1.7f, -9.2f), GameObject.Find("1").transform.position);
		Assert.Equal(new Vector3(10f, 1.7f, -7.2f), GameObject.Find("15").transform.position);
		Assert.Equal(new Vector3(-7.9f, 4.5f, -9.2f), GameObject.Find("WhiteBall").transform.position);
		Assert.True(Get<Animation>("Trigono").isPlaying);
		Assert.Equal(0, OtherBalls.counter1 + OtherBalls.practicemodeCounter);
		// Practice shows no turn or group indicator, while the pocketed-ball icons start visible.
		Assert.False(Shown("Player1Turn") || Shown("Player2Turn") || Shown("Solids"));
		Assert.True(Shown("BallIcon15"));
	}

	[Fact]
	public void MouseOrbitsTheCameraAndTheLineShowsBelowHeightSix()
	{
		Practice();
		Transform cam = GameObject.Find("Main Camera").transform, ball = GameObject.Find("WhiteBall").transform;
		Vector3 before = cam.position;
		Assert.True(Get<LineRenderer>("WhiteBall").enabled);
		// A sideways mouse move must orbit the camera around the cue ball, keeping it 11.2 away to
		// three decimals.
		Play("mouse 2 0");
		Assert.NotEqual(before, cam.position);
		Assert.Equal(11.2f, Distance(cam.position, ball.position), 3);
		// A large vertical move lifts the camera above height 6, where the aim line on the cue
		// ball must be switched off.
		Play("mouse 0 -20");
		Assert.True(cam.position.y > 6);
		Assert.False(Get<LineRenderer>("WhiteBall").enabled);
	}

	[Fact]
	public void ShotButtonChargesShootsAlongTheCueAndHidesIt()
	{
		Practice();
		Transform cue = GameObject.Find("Cue").transform;
		Vector3 resting = cue.position;
		// Holding for 0.5 seconds charges the slider to between 0.2 and 0.4 and pulls the cue away
		// from its resting spot.
		Play("ShootBtnPressed", "wait 0.5");
		Assert.InRange(Get<UISlider>("ShootSlider").value, 0.2f, 0.4f);
		Assert.NotEqual(resting, cue.position);

		// Put the cue helper at a known local offset and read its right axis. The velocity must
		// lie along that axis: scaling the unit axis by the speed must land on the velocity,
		// within three decimals.
		GameObject.Find("CueHelp").transform.localPosition = new Vector3(0, 0.2f, 11.2f);
		Vector3 along = GameObject.Find("CueHelp").transform.right;
		string shot = Play("ShootBtnReleased");
		Rigidbody body = Get<Rigidbody>("WhiteBall");
		Assert.True(body.velocity.z > 0);
		Assert.Equal(0f, Distance(along * Distance(body.velocity, Vector3.zero), body.velocity), 3);
		Assert.NotEqual(Vector3.zero, body.angularVelocity);
		Assert.False(CueShown);
		Assert.Contains("sound: cueHit", shot);
		// A second cueHit is expected during the following wait, which is the repeat of the shot
		// that Shoot's closing wait leaves time for.
		Assert.Contains("sound: cueHit", Play("wait 0.2"));
		// While the ball is still moving, holding the button again must not charge the slider.
		Play("ShootBtnPressed", "wait 0.3");
		Assert.Equal(0f, Get<UISlider>("ShootSlider").value);
	}

	[Fact]
	public void FireShootsOnTheDesktopWithPowerFromForce()
	{
		Practice();
		Play("ShootBtnPressed", "wait 0.3");
		// On the desktop the fire line shoots with the power charged so far.
		string shot = Play("fire");
		Assert.True(Get<Rigidbody>("WhiteBall").velocity.z > 0);
		Assert.Contains("sound: cueHit", shot);
		Assert.False(CueShown);

		Play("rest", "ShootBtnPressed", "wait 0.3");
		// Input is cleared after each frame, so Fire1 is down only in the first of the two frames;
		// the second frame checks that the cue stays hidden after that.
		Input.buttonsDown.Add("Fire1");
		Engine.Frame(0.01f);
		Engine.Frame(0.01f);
		Assert.False(CueShown);
	}

	[Fact]
	public void NextShotShowsTheCueAndWhoseTurnItIs()
	{
		TwoPlayers();
		Assert.True(Shown("Player1Turn"));
		Shoot();
		// The cue stays hidden while balls move and returns only after the rest, with the turn
		// passed to player 2.
		Play("collide WhiteBall 3");
		Assert.False(CueShown);
		Play("rest");
		Assert.True(CueShown);
		Assert.True(Shown("Player2Turn"));
		Assert.False(Shown("Player1Turn"));
	}

	[Fact]
	public void FirstContactPassesTheTurnThenTheOtherGroupIsAFoul()
	{
		TwoPlayers();
		Shoot();
		// A shot that touches only the cushion passes the turn.
		Play("collide WhiteBall borders", "rest");
		Assert.False(WhiteBall.is_firstplayer);

		// Mark the groups as already set, with is_solid true. Striking ball 2 then counts as a
		// foul, opens ball in hand and hands the turn back to player 1.
		OtherBalls.first_time_ball_inpocket = true;
		OtherBalls.is_solid = true;
		Shoot();
		string foul = Play("collide WhiteBall 2");
		Assert.Contains("sound: foulSound", foul);
		Assert.True(Shown("BallsInHandPopUp(Clone)"));
		Assert.True(WhiteBall.is_firstplayer);
	}

	[Fact]
	public void FirstPocketedBallSetsTheGroupsAndNoContactPassesTheTurn()
	{
		TwoPlayers();
		Shoot();
		// Pocketing ball 3 after contact sets solids, makes counter1 1 and keeps the turn. The
		// next shot hits nothing and passes the turn to player 2, who is shown stripes.
		Play("collide WhiteBall 3", "trigger 3 abyss", "rest");
		Assert.True(OtherBalls.is_solid);
		Assert.Equal(1, OtherBalls.counter1);
		Assert.True(Shown("Player1Turn"));
		Assert.True(Shown("Solids"));

		Shoot();
		Play("rest");
		Assert.True(Shown("Player2Turn"));
		Assert.True(Shown("Stripes"));
	}

	[Fact]
	public void BallInHandPlacesTheBallInTheBoxAndShowsThePopUps()
	{
		Practice();
		// Move the reset point to a known spot. A cue ball that falls into the room is expected at
		// 17, 4.5, -2.4 with its horizontal velocity at zero.
		GameObject.Find("WhiteReset").transform.position = new Vector3(30, 4.5f, 0);
		Shoot();
		Play("trigger WhiteBall room");
		Assert.Equal(new Vector3(17, 4.5f, -2.4f), GameObject.Find("WhiteBall").transform.position);
		Assert.Equal(0f, Get<Rigidbody>("WhiteBall").velocity.x + Get<Rigidbody>("WhiteBall").velocity.z);
		Assert.True(Shown("BallsInHandPopUp(Clone)"));
		Assert.False(Shown("FoulPopUp(Clone)"));
		// Timing of the popups: the foul popup appears within 0.8 seconds, the cue returns within
		// a further 0.1, and both popups are gone 1.2 seconds later.
		Play("wait 0.8");
		Assert.True(Shown("FoulPopUp(Clone)"));
		Assert.False(CueShown);
		Play("wait 0.1");
		Assert.True(CueShown);
		Play("wait 1.2");
		Assert.False(Shown("FoulPopUp(Clone)") || Shown("BallsInHandPopUp(Clone)"));
	}

	[Fact]
	public void PocketedBallIconTweensAndHidesUntilTheNextRack()
	{
		Practice();
		Shoot();
		// The pocketed ball's icon tweens, is gone within a second, and Restart shows it again.
		Play("trigger 5 abyss");
		Assert.True(Get<TweenScale>("BallIcon5").enabled);
		Play("wait 1");
		Assert.False(Shown("BallIcon5"));
		Object.FindObjectOfType<WhiteBall>().Restart();
		Assert.True(Shown("BallIcon5"));
	}

	[Fact]
	public void FifteenthPocketedBallEndsPracticeAlsoAfterReplay()
	{
		Practice();
		Shoot();
		// Fourteen pocketed balls must not end practice; the fifteenth opens the menu within 1.4
		// seconds.
		for (int i = 1; i <= 14; i++)
			Play("trigger " + i + " abyss");
		Play("wait 1.4");
		Assert.False(Shown("GameOverMenu(Clone)"));
		Play("trigger 15 abyss", "wait 1.4");
		Assert.True(Shown("GameOverMenu(Clone)"));

		// After a replay the count starts over, so one pocketed ball must not reopen the menu.
		Play("ReplayButtonPressed", "wait 0.4");
		Shoot();
		Play("trigger 1 abyss", "wait 1.4");
		Assert.False(Shown("GameOverMenu(Clone)"));
	}

	[Fact]
	public void GameOverMenuOpensAfterTheResultAndIsLogged()
	{
		Practice();
		// Start at 14 so one more pocketed ball ends practice. The menu and its analytics line
		// must appear between 1.2 and 1.34 seconds afterwards.
		OtherBalls.practicemodeCounter = 14;
		Shoot();
		Play("trigger 8 abyss", "wait 1.2");
		Assert.False(Shown("GameOverMenu(Clone)"));
		Assert.Contains("analytics: screen RealSnookerBilliardPoolPro_V2_GameOver", Play("wait 0.14"));
		Assert.True(Shown("GameOverMenu(Clone)"));
	}

	[Theory]
	[InlineData("PauseBtnPressed")]
	[InlineData("escape")]
	public void PauseOpensTheMenuStopsTheOrbitAndIsLogged(string line)
	{
		Practice();
		// The button and the Escape key both pause; while paused, a mouse move must leave the
		// camera where it was.
		Assert.Contains("analytics: screen RealSnookerBilliardPoolPro_V2_GamePaused", Play(line));
		Assert.True(Shown("PauseMenu(Clone)"));
		Vector3 cam = GameObject.Find("Main Camera").transform.position;
		Play("mouse 3 0");
		Assert.Equal(cam, GameObject.Find("Main Camera").transform.position);
	}

	[Fact]
	public void ResumeReplayAndHome()
	{
		Practice();
		// Resume clears isPaused. Replay shows an ad and the loading screen, then reloads the game
		// scene; Home loads the menu scene.
		Play("escape", "ResumeButtonPressed", "wait 0.4");
		Assert.False(Shown("PauseMenu(Clone)"));
		Assert.False(GamePlay_UIController.isPaused);

		string replay = Play("escape", "ReplayButtonPressed");
		Assert.Contains("ad: interstitial shown", replay);
		Assert.True(Shown("LoadingScreen(Clone)"));
		Assert.Contains("scene loaded: GamePlay_BackUp", Play("wait 0.4"));
		Assert.Contains("scene loaded: New_mainMenu", Play("escape", "HomeButtonPressed", "wait 0.4"));
		Assert.True(Shown("MainMenu"));
	}

	[Fact]
	public void ShotSoundsPlayWhileSoundIsOn()
	{
		TwoPlayers();
		// The shot and the three events together must print each of these clips. With Sound saved
		// as 0, the same events print no sound line at all.
		string sounds = Shoot() + Play("collide WhiteBall 3", "collide WhiteBall borders", "trigger 3 abyss");
		foreach (string clip in new[] { "cueHit", "ballHit", "borderSound", "ballPocket", "goodShort" })
			Assert.Contains("sound: " + clip, sounds);
		PlayerPrefs.SetInt("Sound", 0);
		Assert.DoesNotContain("sound:", Play("collide WhiteBall borders", "trigger 4 abyss"));
	}

	[Fact]
	public void LegacyButtonsSetTimeScaleSwapTexturesAndLog()
	{
		Practice();
		MenuBtns button = Get<MenuBtns>("MenuBtns");
		// Clicking prints a click sound. The starting type sets timeScale to 0 and leaves the type
		// reading play, and a play click restores 1.
		Assert.Contains("sound: click", Play("click MenuBtns"));
		Assert.Equal(0f, Time.timeScale);
		Assert.Equal("play", button.btn_type);
		Play("click MenuBtns");
		Assert.Equal(1f, Time.timeScale);
		button.btn_type = "stop";
		Play("click MenuBtns");
		Assert.Equal(0f, Time.timeScale);
		Play("click MenuBtns");
		// A numeric type shows the texture at that index, and info logs a line.
		button.btn_type = "6";
		Play("click MenuBtns");
		Assert.Same(button.level_tex2d[6], button.level_guitexture.texture);
		button.btn_type = "info";
		Assert.Contains("info clicked", Play("click MenuBtns"));
	}
}

/*
 * Each test drives a game set up by the Game base class: it writes rule state into static fields
 * of OtherBalls and WhiteBall, feeds one event through Engine or a Play script, and then checks
 * the printed log, whose turn it is and which objects are shown. Shot is the shared setup for the
 * turn and foul rules. The Android class repeats some paths with touches after passing true to the
 * base constructor.
 */
using UnityEngine;
using Xunit;
using Object = UnityEngine.Object;

/// <summary>
/// The rules the game rests on: pocketing and first contact in a two-player game, the power meter,
/// the ball-hit throttle and the pause menu.
/// </summary>
public class RuleTests : Game
{
	/// <summary>
	/// Sets up a two-player shot: player 1 shoots when p1, player 1 holds the solids when solids, the
	/// shooter has down balls pocketed, and a ball has already dropped in this shot. Then the cue
	/// ball touches ball, or ball drops into the pocket; returns what that printed.
	/// </summary>
	string Shot(bool p1, bool solids, bool groupsSet, int down, string ball, bool pocket)
	{
		TwoPlayers();
		Shoot();
		// When groupsSet is false, no group has been assigned yet, so the next pocketed ball
		// decides the shooter's group.
		OtherBalls.first_time_ball_inpocket = groupsSet;
		OtherBalls.is_solid = solids;
		OtherBalls.istriger = true;
		WhiteBall.is_firstplayer = p1;
		// Only the shooter's pocket count is set to down, and the opponent's stays at 0.
		OtherBalls.counter1 = p1 ? down : 0;
		OtherBalls.counter2 = p1 ? 0 : down;
		// The log length is taken here so that the returned text holds only what this one trigger
		// or collision printed.
		int from = printed.GetStringBuilder().Length;
		if (pocket)
			Engine.Trigger(GameObject.Find(ball), GameObject.Find("abyss"));
		else
			Engine.Collide(GameObject.Find("WhiteBall"), GameObject.Find(ball));
		return printed.ToString().Substring(from);
	}

	[Theory]
	[InlineData(true, true, "2", true)]
	[InlineData(true, true, "9", false)]
	[InlineData(true, false, "2", false)]
	[InlineData(true, false, "9", true)]
	[InlineData(false, false, "2", true)]
	[InlineData(false, false, "9", false)]
	[InlineData(false, true, "2", false)]
	[InlineData(false, true, "9", true)]
	public void PocketedOwnBallKeepsTheTurnAndTheOtherGroupsIsAFoul(bool p1, bool solids, string ball, bool own)
	{
		string shown = Shot(p1, solids, true, 0, ball, true);
		// In these rows ball 2 belongs to the solids holder and ball 9 to the stripes holder. For
		// example, solids false with ball 9 gives true, so it is player one's ball.
		bool playerOnesBall = (ball == "2") == solids;
		// Pocketing one of the shooter's own balls keeps the turn, and any other ball passes the
		// turn.
		Assert.Equal(own ? p1 : !p1, WhiteBall.is_firstplayer);
		Assert.Equal(playerOnesBall ? 1 : 0, OtherBalls.counter1);
		Assert.Equal(playerOnesBall ? 0 : 1, OtherBalls.counter2);
		Assert.Contains(own ? "sound: goodShort" : "sound: foulSound", shown);
		Assert.Equal(!own, Shown("BallsInHandPopUp(Clone)"));
	}

	[Theory]
	[InlineData(true, true, "2", true)]
	[InlineData(true, true, "9", false)]
	[InlineData(false, true, "2", false)]
	[InlineData(false, true, "9", true)]
	public void FirstPocketedBallGivesTheShooterItsGroup(bool p1, bool solidsBefore, string ball, bool playerOneSolids)
	{
		// In the rows shown, the shooter keeps the turn and takes the pocketed ball's group. For
		// example, player two pocketing 2 leaves is_solid false, so player one gets stripes.
		Shot(p1, solidsBefore, false, 0, ball, true);
		Assert.True(OtherBalls.first_time_ball_inpocket);
		Assert.Equal(playerOneSolids, OtherBalls.is_solid);
		Assert.Equal(p1, WhiteBall.is_firstplayer);
		Assert.Equal(p1 ? 1 : 0, OtherBalls.counter1);
		Assert.Equal(p1 ? 0 : 1, OtherBalls.counter2);
	}

	[Theory]
	[InlineData(true, true, true, 7, "player 1 Win")]
	[InlineData(true, true, true, 6, "player 2 Win")]
	[InlineData(true, false, true, 7, "player 1 Win")]
	[InlineData(true, false, true, 6, "player 2 Win")]
	[InlineData(false, false, true, 7, "player 2 Win")]
	[InlineData(false, false, true, 6, "player 1 Win")]
	[InlineData(false, true, true, 7, "")]
	[InlineData(false, true, true, 6, "")]
	[InlineData(true, true, false, 0, "player 2 win the game")]
	[InlineData(false, true, false, 0, "player 1 win the game")]
	public void EightBallWinsAfterSevenOwnBallsAndLosesOtherwise(bool p1, bool solids, bool groupsSet, int down, string result)
	{
		// With seven own balls down, the shooter wins, and with six the opponent wins. An empty
		// expected string matches any output, so those rows check only the menu.
		Assert.Contains(result, Shot(p1, solids, groupsSet, down, "8", true));
		// The game over menu is checked only after 1.4 seconds have passed.
		Play("wait 1.4");
		Assert.True(Shown("GameOverMenu(Clone)"));
	}

	[Theory]
	[InlineData(true, true, "2", 0, false)]
	[InlineData(true, true, "9", 0, true)]
	[InlineData(true, true, "8", 6, true)]
	[InlineData(true, true, "8", 7, false)]
	[InlineData(true, false, "2", 0, true)]
	[InlineData(true, false, "9", 0, false)]
	[InlineData(true, false, "8", 6, true)]
	[InlineData(false, false, "2", 0, false)]
	[InlineData(false, false, "9", 0, true)]
	[InlineData(false, false, "8", 6, true)]
	[InlineData(false, true, "2", 0, true)]
	[InlineData(false, true, "9", 0, false)]
	[InlineData(false, true, "8", 6, true)]
	[InlineData(false, true, "8", 7, false)]
	public void FirstContactWithTheOtherGroupOrAnEarlyEightIsAFoul(bool p1, bool solids, string ball, int down, bool foul)
	{
		string shown = Shot(p1, solids, true, down, ball, false);
		Assert.Equal(foul, shown.Contains("sound: foulSound"));
		Assert.Equal(foul, Shown("BallsInHandPopUp(Clone)"));
		Assert.Equal(!p1, WhiteBall.is_firstplayer);
	}

	[Fact]
	public void ACushionAloneIsAMissAndWhatHappensRightAfterTheReleaseCounts()
	{
		// Player two hits only a cushion, and after rest the turn goes to player one. Player one,
		// who holds stripes, then touches 9 without pocketing and loses the turn. Events 0.2 s
		// after the release still count, so player two pockets 2 and then 3 and keeps the turn.
		Shot(false, false, true, 0, "borders", false);
		Play("rest");
		Assert.True(WhiteBall.is_firstplayer);
		Play("ShootBtnPressed", "wait 0.6", "ShootBtnReleased", "collide WhiteBall 9", "wait 0.2", "rest");
		Assert.False(WhiteBall.is_firstplayer);
		Play("ShootBtnPressed", "wait 0.6", "ShootBtnReleased", "collide WhiteBall 2", "trigger 2 abyss", "wait 0.2", "trigger 3 abyss", "rest");
		Assert.False(WhiteBall.is_firstplayer);
		Assert.False(Shown("BallsInHandPopUp(Clone)"));
	}

	[Fact]
	public void PowerMeterRisesToOneAndAHalfThenFallsAndMapsOntoTheSlider()
	{
		Practice();
		WhiteBall white = Object.FindObjectOfType<WhiteBall>();
		UISlider slider = Get<UISlider>("ShootSlider");
		Play("ShootBtnPressed", "wait 1");
		// After one second of holding, the slider sits near 0.65. cuestr then lies within 10 below
		// 0.65 × 675 ≈ 439.
		Assert.Equal(-0.15f, white.cueTransfromX);
		Assert.InRange(slider.value, 0.64f, 0.67f);
		Assert.InRange(white.cuestr, slider.value * 675 - 10, slider.value * 675);
		Play("wait 0.7");
		Assert.Equal(0.15f, white.cueTransfromX);
		Assert.InRange(slider.value, 0.8f, 0.95f);
		Play("ShootBtnReleased");
		Assert.Equal(0f, white.cueTransfromX);
	}

	[Fact]
	public void BallHitsSoundOnceASecondAtMost()
	{
		Practice();
		string hits = Play("wait 1", "collide WhiteBall 3", "collide WhiteBall 4", "wait 0.8", "collide WhiteBall 5");
		// A split count of 2 means exactly one ball-hit sound, at 1.0 s. The immediate second hit
		// and the hit at 1.8 s are silent.
		Assert.Equal(2, hits.Split("sound: ballHit").Length);
		// At 2.0 s a full second has passed since the sounded hit, so this hit sounds again.
		Assert.Contains("sound: ballHit", Play("wait 0.2", "collide WhiteBall 6"));
	}

	[Fact]
	public void SecondEscapeDoesNotStackAPauseMenu()
	{
		Practice();
		Play("escape", "escape");
		// A split count of 2 means the screen contains exactly one PauseMenu.
		Assert.Equal(2, Player.Screen().Split("PauseMenu").Length);
	}
}

/// <summary>
/// The Android player's paths: touches instead of the mouse.
/// </summary>
public class AndroidTests : Game
{
	public AndroidTests() : base(true)
	{
	}

	[Fact]
	public void TouchDragInTheTouchAreaOrbitsTheCamera()
	{
		Practice();
		Transform cam = GameObject.Find("Main Camera").transform;
		Vector3 before = cam.position;
		Play("mouse 3 0", "touch moved 700 200 3 0");
		Assert.Equal(before, cam.position);
		Play("touch moved 300 200 3 0");
		Assert.NotEqual(before, cam.position);
	}

	[Fact]
	public void TouchOnTheLegacyButtonPressesIt()
	{
		Practice();
		// A touch at 300,200 leaves time running. Each touch at 750,430 toggles timeScale between
		// 1 and 0.
		Play("touch began 300 200");
		Assert.Equal(1f, Time.timeScale);
		Play("touch began 750 430");
		Assert.Equal(0f, Time.timeScale);
		Play("touch began 750 430");
		Assert.Equal(1f, Time.timeScale);
	}
}

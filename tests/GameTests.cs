/*
 * Plays the Game level through scripted moves, such as waits, swipes and level loads, and then
 * checks the runner, the camera, pickups, GUI texts, saved prefs and printed sound lines. The
 * World constructor gives each test a fresh level, so any static or object changed before the
 * first Play shapes only that test's run. The runner, the play-area GUI and the camera script are
 * reached through their static instances. Printed counts the matching lines of console output
 * captured since the test began.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class GameTests : World
{
	public GameTests() : base("Game") { }

	/// <summary>
	/// Read on each use, so it always gives the runner of the level that this test's constructor
	/// opened.
	/// </summary>
	static PlyerMStright Runner { get { return PlyerMStright.playerStraight; } }
	static Vector3 At(string name) { return Find(name).transform.position; }

	[Fact]
	public void TheChosenRunnerRunsTheCameraFollowsAndTheDistanceCounts()
	{
		// Set before the first Play so the choice is in place when the run starts; the last
		// assertion then expects Player3 to be the only active Player object.
		characterSelTween.charSelected = "Player3";
		Find("Main Camera").transform.position = new Vector3(0, 4, -100);
		Play("wait 1");
		Vector3 runner = At("AJ"), cam = At("Main Camera");
		Assert.InRange(runner.z, 110, 116);
		Assert.InRange(runner.z - cam.z, 10, 30);
		// The text is the camera's distance from its start at z -100 in tens, rounded; a camera at
		// z 90 gives (90 + 100) / 10 = 19, so "19".
		Assert.Equal(Mathf.RoundToInt((cam.z + 100) / 10).ToString(), Find("distance").guiText.text);
		Assert.Equal(new[] { "Player3" }, Host.Objects.Where(o => o.name.StartsWith("Player") && o.activeSelf).Select(o => o.name));
	}

	[Fact]
	public void SwipesChangeLanesWithinTheThreeWithAHopAndATurnFlag()
	{
		Play("wait 0.2", "swipe left");
		Assert.True(Runner.anim.GetBool("LeftTurn"));
		Assert.True(Runner.rigidbody.velocity.y > 0);
		Play("wait 0.25");
		Assert.False(Runner.anim.GetBool("LeftTurn"));
		Play("wait 1", "swipe left", "wait 1");
		// The lanes sit at x -11, 0 and 11, each checked to within 0.1.
		Assert.InRange(At("AJ").x, -11.1f, -10.9f);
		// Starting in the left lane at -11, two right swipes reach 11 and the third leaves it
		// there, so the runner never leaves the three lanes.
		Play("swipe right", "swipe right", "swipe right", "wait 1.2");
		Assert.InRange(At("AJ").x, 10.9f, 11.1f);
	}

	[Fact]
	public void SwipeUpJumpsFromTheGroundOnlyAndSwipeDownRollsOrPushesDown()
	{
		Play("wait 0.2", "swipe up");
		Assert.True(Runner.anim.GetBool("Jump"));
		Assert.Equal(1, Printed("[sound] jump"));
		Play("wait 0.5");
		Assert.False(Runner.anim.GetBool("Jump") || Runner.isGround);
		// Swiping up in mid-air must not jump again, so the count of jump sounds stays at 1.
		Play("swipe up");
		Assert.Equal(1, Printed("[sound] jump"));
		float rising = Runner.rigidbody.velocity.y;
		Play("swipe down");
		// A swipe down in the air cuts the upward speed by more than 8 and sets no Roll flag; the
		// Roll flag appears only once the runner is back on the ground.
		Assert.True(Runner.rigidbody.velocity.y < rising - 8);
		Assert.False(Runner.anim.GetBool("Roll"));
		Play("wait 1.5", "swipe down");
		Assert.True(Runner.anim.GetBool("Roll"));
		Play("wait 0.85");
		Assert.False(Runner.anim.GetBool("Roll"));
	}

	[Fact]
	public void CoinsCountFlyOffAndJoinTheSavedTotalWhenTheRunEnds()
	{
		GameObject coin = Host.Objects.First(o => o.tag == "Coin");
		// The first object that carries an Obstacle component; the pickup test further down
		// selects its coin the same way.
		GameObject magnetCoin = Host.Objects.First(o => o.GetComponent<Obstacle>() != null);
		Play("wait 0.35");
		Assert.Equal(1, Gui_PlayArea.gui.Coins);
		Assert.Equal(1, Printed("[sound] coin"));
		Play("wait 0.2");
		Assert.True(coin.transform.position.y > 2);
		Play("wait 2.5");
		Assert.Equal(3 + 100 + 3 * 2, Gui_PlayArea.gui.Coins);
		// The same total of 109 must then show in the saved Coins pref once the run ends, and in
		// the Menu level's candiesText, so the total survives a level change.
		Assert.Equal("109", Find("coinsTxt").guiText.text);
		Assert.False(magnetCoin.activeSelf);
		Play("wait 2.5");
		Assert.Equal(109, PlayerPrefs.GetInt(GameEnums.Coins));
		Play("level Menu", "wait 0.1");
		Assert.Equal("109", Find("candiesText").guiText.text);
	}

	[Fact]
	public void PowerUpsTakeEffectAndMoveOutOfTheWay()
	{
		Play("wait 0.95");
		Assert.True(PlyerMStright.magnetEnabled && Find("magnetParticles").activeSelf);
		Assert.Equal(0, At("Magnet").z);
		Play("wait 0.3");
		Assert.Equal(103, Gui_PlayArea.gui.Coins);
		Assert.True(Find("coinBoxEffect").activeSelf);
		Assert.Equal(30, At("MagicBox").z);
		Play("wait 0.3");
		Assert.True(Runner.coinsDoubleEnabled && Find("coinsDoubler").activeSelf);
		Assert.Equal("9", Find("coinsDoublerTxt").guiText.text);
		Play("wait 0.6");
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.Keys));
		Assert.Equal(1, PlayerPrefs.GetInt(GameEnums.specialCandies));
		Assert.Equal(120, At("splCandie").z);
		Play("wait 2");
		Assert.False(Find("coinBoxEffect").activeSelf || Find("keyParticles").activeSelf);
	}

	[Fact]
	public void TheMagnetAndTheDoublerRunOutAndStartFullNextTime()
	{
		Play("wait 0.1");
		// Set after the first frame with timers of 0.5 s, so both effects run out within the next
		// 0.6 s; afterwards each timer is back at 10.
		PlyerMStright.magnetEnabled = true;
		Runner.magnettime = 0.5f;
		Runner.coinsDoubleEnabled = true;
		Runner.coinsDoubleTime = 0.5f;
		Play("wait 0.3");
		Assert.Equal("0", Find("coinsDoublerTxt").guiText.text);
		Play("wait 0.3");
		Assert.False(PlyerMStright.magnetEnabled || Runner.coinsDoubleEnabled || Find("coinsDoubler").activeSelf);
		Assert.Equal(10, Runner.magnettime);
		Assert.Equal(10, Runner.coinsDoubleTime);
	}

	[Theory]
	[InlineData("", false)]
	[InlineData("swipe left", false)]
	[InlineData("swipe right", true)]
	public void ACrashStopsTheRunSavesTheDistanceDropsTheCameraAndLeavesForTryAgain(string swipe, bool fallSound)
	{
		// With no swipe, a left swipe or a right swipe, the run stops between z 490 and 505, and
		// only the right swipe prints the fall sound.
		Play("wait 3", swipe, "wait 2");
		Assert.True(Runner.StopRun && Runner.anim.GetBool("Dead"));
		Assert.InRange(At("AJ").z, 490, 505);
		Assert.Equal(fallSound ? 1 : 0, Printed("[sound] fall"));
		Assert.Equal(8, At("Main Camera").y);
		Assert.True(Find("drops").particleSystem.isPlaying);
		// The distance the camera script counted becomes the saved best distance here because no
		// earlier best was stored.
		Assert.Equal(SmoothFollowCs.mee.distanceTraveled, PlayerPrefs.GetInt(GameEnums.Distance));
		Assert.InRange(SmoothFollowCs.mee.distanceTraveled, 45, 50);
		// The level load is delayed: after 1.7 s more the level is still Game, and 0.2 s later it
		// is TryAgain.
		Play("wait 1.7");
		Assert.Equal("Game", Application.loadedLevelName);
		Play("wait 0.2");
		Assert.Equal("TryAgain", Application.loadedLevelName);
	}

	[Fact]
	public void TheBestDistanceIsNeverLowered()
	{
		// Stored above anything a 5 s run reaches, so the saved best must stay at 1000.
		PlayerPrefs.SetInt(GameEnums.Distance, 1000);
		Play("wait 5");
		Assert.True(Runner.StopRun);
		Assert.Equal(1000, PlayerPrefs.GetInt(GameEnums.Distance));
	}

	[Fact]
	public void RollingUnderTheSlideObstacleRunsOnUntilTheWaterEndsTheRun()
	{
		Play("wait 4.3", "swipe down", "wait 5.5");
		Assert.False(Runner.StopRun);
		Play("wait 1");
		Assert.True(Runner.StopRun && Runner.anim.GetBool("Dead"));
		Assert.Equal(1, Printed("[sound] fall"));
		Assert.InRange(At("AJ").z, 900, 1100);
		Assert.True(At("AJ").y > 30);
		Assert.InRange(PlayerPrefs.GetInt(GameEnums.Distance), 90, 110);
		Play("wait 2");
		Assert.Equal("TryAgain", Application.loadedLevelName);
	}

	[Theory]
	[InlineData(0f)]
	[InlineData(11f)]
	[InlineData(-11f)]
	public void Restart2PutsTheRunnerBackAtTheCheckpointInItsLaneRunning(float checkpointX)
	{
		// The checkpoint moves before the run starts; after the crash, Restart2 must put the
		// runner back at this x and keep it running.
		Find("startPoint").transform.position = new Vector3(checkpointX, 1, 20);
		Play("wait 5");
		Assert.True(Runner.StopRun);
		Runner.Restart2();
		Play("wait 1.5");
		Assert.False(Runner.StopRun || Runner.anim.GetBool("Dead"));
		Assert.InRange(At("AJ").z, 160, 180);
		Assert.InRange(At("AJ").x, checkpointX - 0.1f, checkpointX + 0.1f);
		Play("wait 1.5");
		Assert.Equal("Game", Application.loadedLevelName);
		Assert.False(Runner.StopRun);
	}

	[Fact]
	public void TheTrackLoopsPickupsComeBackAheadCoinsSpinAndTheCameraTurnsToTheRunner()
	{
		Transform firstPiece = Find("waterroad").transform, coin = Find("Coin").transform, cam = Find("Main Camera").transform;
		Find("Magnet").SetActive(false);
		Play("wait 0.3");
		Assert.NotEqual(Quaternion.identity, coin.rotation);
		Play("wait 4", "swipe down", "wait 3");
		// By now the first track piece has moved on to z 1250, and every object with an Obstacle
		// component must lie between z 800 and 1400 in one of the lanes at x -10, 0 or 10.
		Assert.Equal(1250, firstPiece.position.z);
		Assert.All(Host.Objects.Where(o => o.GetComponent<Obstacle>() != null), o =>
		{
			Assert.InRange(o.transform.position.z, 800, 1400);
			Assert.Contains(o.transform.position.x, new[] { -10f, 0f, 10f });
		});
		Assert.True(At("Booster").z > 400);
		Vector3 toRunner = (At("AJ") - cam.position).normalized, looking = cam.rotation * Vector3.forward;
		// A dot product of unit vectors above 0.99 means the camera looks within about 8 degrees
		// of the direction to the runner.
		Assert.True(toRunner.x * looking.x + toRunner.y * looking.y + toRunner.z * looking.z > 0.99f);
	}

	[Theory]
	[InlineData("Obstacle", "Coin", 30)]
	[InlineData("Wood", "Coin", 40)]
	[InlineData("Wood", "Booster", 20)]
	[InlineData("Ground", "Booster", 0)]
	public void PickupsStepOffObstaclesAndWoodAndTheBoosterOffAnythingButGround(string tag, string pickup, float step)
	{
		// A 6×2×2 box is placed at the pickup's own position, so the two overlap on the first
		// frame; step is how far the pickup must then move along z.
		GameObject wall = new GameObject("wall");
		wall.tag = tag;
		wall.AddComponent<Collider>().size = new Vector3(6, 2, 2);
		wall.transform.position = new Vector3(0, 1, 1000);
		GameObject moved = Host.Objects.First(o => o.name == pickup && (pickup != "Coin" || o.GetComponent<Obstacle>() != null));
		moved.transform.position = new Vector3(0, 1, 1000);
		Play("wait 0.05");
		Assert.Equal(1000 + step, moved.transform.position.z);
	}

	[Fact]
	public void WithTheBoosterFlagSetObstaclesDontStopTheRunNoJumpAndTheBoosterTimeShows()
	{
		// Set before the run starts; the run must then pass z 510, beyond the z 490 to 505 where
		// the crash test stops, with no jump sound.
		PlyerMStright.boosterEnabled = true;
		Play("wait 0.2", "swipe up", "wait 2.8", "swipe left", "wait 2");
		Assert.Equal(0, Printed("[sound] jump"));
		Assert.False(Runner.StopRun);
		Assert.True(At("AJ").z > 510);
		Assert.Equal("Booster Time : 10", Find("boosterTimer").guiText.text);
	}

	[Fact]
	public void RampsAndRoadSetTheCamerasSurfaceFlags()
	{
		// Across these checks the camera's flags go from neither surface, to balls only, to ground
		// only.
		Play("wait 4.3", "swipe down", "wait 2");
		Assert.False(SmoothFollowCs.mee.runOnGround || SmoothFollowCs.mee.runOnballs);
		Play("wait 1");
		Assert.True(!SmoothFollowCs.mee.runOnGround && SmoothFollowCs.mee.runOnballs);
		Play("wait 1");
		Assert.True(SmoothFollowCs.mee.runOnGround && !SmoothFollowCs.mee.runOnballs);
	}
}

/*
 * Plays the gameplay scene through the Play helper. Each test builds a fresh Play and feeds it
 * scripted steps such as click, touch, move and wait, and Shoot for firing. It then checks scene
 * objects found by name: whether they are active, their text, sounds, positions and stored prefs.
 * Many checks sit between two waits, which pins an event to the window of time between them. The
 * using declaration disposes each Play when its test ends.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>What a player does in the gameplay scene, one test each, from the menu as a player gets there.</summary>
public class LevelTests
{
	/// <summary>
	/// The world position of the named object, so placements can be compared as whole vectors.
	/// </summary>
	static Vector3 At(string name) => Obj(name).transform.position;

	[Fact]
	public void StartingALevelShowsTheLoadingScreenThenTheMissionsScene()
	{
		using var play = new Play();
		play.Do(ToMissiles);
		play.Do("click MissileScreen PlayBtn", "wait 0.1");
		// After 0.1 the loading screen shows with its progress bar above zero; the scene switch is
		// only checked after a further 0.3.
		Assert.True(Active("Loading"));
		Assert.True(Get<UnityEngine.UI.Scrollbar>("Progress").size > 0);
		play.Do("wait 0.3");
		Assert.Equal(1, Application.loadedLevel);
		// Each car must stand exactly on its waypoint, so the level has placed the cars on them by
		// the time loading ends.
		Assert.Equal(At("Waypoint0"), At("PoliceCar0"));
		Assert.Equal(At("Waypoint2"), At("EnemyCar"));
		Assert.Equal("day sky", RenderSettings.skybox.name);
		Assert.Equal(new Color32(255, 244, 214, 255), (Color)Get<Light>("Directional Light").color);
		Assert.True(Get<SoundController>("SoundController").audioIngame.isPlaying);
	}

	[Fact]
	public void IntroPlaysThreeShotsThenUncoversTheGameplay()
	{
		using var play = new Play();
		// Runs the menu path and the level load in one batch, then waits 0.5, so the first intro
		// camera is already showing when the checks start.
		play.Do(ToMissiles.Append("click MissileScreen PlayBtn").Append("wait 0.5").ToArray());
		var voices = Get<SoundController>("SoundController").audioIngame.oneShots;
		Assert.True(Active("IntroCam1"));
		play.Do("wait 5");
		Assert.True(Active("IntroCam2") && !Active("IntroCam1"));
		play.Do("wait 5");
		Assert.True(Active("IntroCam3") && Get<hoMove>("IntroPoliceCar").moving);
		// The intro music and three voices have each been played once, in this order, by the time
		// the third shot starts.
		Assert.Equal(new[] { "intro music", "intro voice 1", "intro voice 2", "intro voice 3" }, voices.Select(c => c.name));
		play.Do("wait 10");
		Assert.True(Active("GamePlayPanel") && !Active("Intro"));
		Assert.Equal(0f, Get<ScreenFaderSB>("ScreenFader").alpha);
	}

	[Fact]
	public void EnemyWavesComeTypedUntilTheLevelIsComplete()
	{
		using var play = new Play();
		play.PlayLevel();
		Assert.Equal("0/3", Text("Targets"));
		// Shoot returns the printed lines, so the hit message with its damage of 25 can be looked
		// for.
		Assert.Contains("[Weapon] PlayerLauncher hits EnemyCar(Clone) for 25", play.Shoot(4));
		Assert.Equal("1/3", Text("Targets"));
		Assert.Equal(100, Get<MoneyPack>("MoneyStack").SpecificCarCash);
		var wave = All("EnemyCar").Select(e => e.GetComponent<EnemyController>()).ToArray();
		Assert.Equal(2, wave.Length);
		Assert.All(wave, e => Assert.Equal(EnemyController.EnemyType.EnemyWithGun, e.selectedType));
		// Each car of the second wave is worth 200, twice the 100 checked above for the first car.
		Assert.All(wave, e => Assert.Equal(200, e.destroyer.CashPrice));
		play.Shoot(3);
		// Three more shots still leave the count at 1/3, so none of the second wave is down yet.
		Assert.Equal("1/3", Text("Targets"));
		play.Shoot(5);
		Assert.Equal("All Suspects are Apprehended!", Text("EndingMsg"));
		play.Do("wait 4.8");
		// The panel is still hidden 4.8 after the ending message and is showing by 5.1.
		Assert.False(Active("LevelComplete"));
		play.Do("wait 0.3");
		Assert.True(Active("LevelComplete"));
	}

	[Fact]
	public void EnemiesInRangeShootThePlayerUntilTheGameIsOver()
	{
		using var play = new Play();
		play.PlayLevel();
		play.Shoot(4);
		// Moving the player to z 100 puts it in reach of the enemies, whose hits on the player
		// appear within 3.
		var printed = play.Do("move PoliceCar0 0 0 100", "wait 3");
		Assert.Contains("[Weapon] Gun hits PoliceCar0(Clone) for 10", printed);
		Assert.True(Get<UnityEngine.UI.Scrollbar>("PlayerHealth").size < 1);
		play.Do("wait 8");
		Assert.True(Active("GameOver"));
		Assert.Empty(All("PoliceCar0"));
	}

	[Fact]
	public void PlayerCarResetsToTheLastPointAndTakesCash()
	{
		using var play = new Play();
		play.PlayLevel();
		Assert.Equal(1f, Get<UnityEngine.UI.Scrollbar>("PlayerHealth").size);
		// The car is moved away after touching the reset point, so the checks below show where the
		// refresh click puts it back, not where it was moved.
		play.Do("touch PoliceCar0 ResetPoint", "move PoliceCar0 40 0 300", "click PoliceCar0 RefreshClicked");
		Assert.Equal(new Vector3(0, 0, 90), At("PoliceCar0"));
		Assert.Equal(new Vector3(0, 90, 0), Obj("PoliceCar0").transform.eulerAngles);
		play.Shoot(4);
		play.Do("wait 0.1", "touch PoliceCar0 MoneyStack");
		Assert.Equal("100", Text("LevelCash"));
		Assert.Equal(100, Constants.GetTotalCash());
		Assert.Empty(All("CashPack"));
		Assert.True(Active("CoinEffect"));
	}

	[Fact]
	public void TimerCountsDownDuringPlayAndStopsWhilePaused()
	{
		using var play = new Play();
		play.PlayLevel();
		int left = int.Parse(Text("Timer"));
		play.Do("wait 2");
		// Worked case: with L seconds left, 2 of play leave L−2, 2 while paused still leave L−2,
		// and 1 after resuming leaves L−3.
		Assert.Equal(left - 2, int.Parse(Text("Timer")));
		play.Do("click HUD PauseBtnPressed", "wait 2");
		Assert.True(Active("Pause"));
		Assert.Equal(left - 2, int.Parse(Text("Timer")));
		play.Do("click Pause Resume", "wait 1");
		Assert.Equal(left - 3, int.Parse(Text("Timer")));
		play.Do("click HUD PauseBtnPressed", "click Pause Home", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		// Leaving through the pause menu must leave time running at normal speed on the menu.
		Assert.Equal(1f, Time.timeScale);
	}

	[Fact]
	public void LevelCompleteCountsTheScoreUnlocksAndGoesToTheNextLevel()
	{
		using var play = new Play();
		play.PlayLevel();
		play.Shoot(4);
		play.Do("wait 0.1", "touch PoliceCar0 MoneyStack");
		play.Shoot(8);
		play.Do("wait 5.2");
		// The buttons are still hidden 5.2 after the last shots and show 3 later.
		Assert.True(Active("LevelComplete") && !Active("CompleteButtons"));
		play.Do("wait 3");
		Assert.True(Active("CompleteButtons"));
		int cash = int.Parse(Text("CompleteCash")), bonus = int.Parse(Text("TimeBonus"));
		Assert.Equal(100, cash);
		// The total is the sum of the two figures, and the same sum is saved as player_score.
		Assert.Equal(cash + bonus, int.Parse(Text("Total")));
		Assert.Equal(cash + bonus, PlayerPrefs.GetInt("player_score"));
		Assert.Equal(2, Game.GetUnlockLevels());
		play.Do("click LevelComplete NextLevel", "wait 0.1");
		Assert.Equal(2, Game.SelectedLevel);
		Assert.Equal("0/2", Text("Targets"));
	}

	[Fact]
	public void GameOverAtTheTimeLimitStopsTheMusicAndReturnsToTheMenu()
	{
		using var play = new Play();
		play.PlayLevel();
		play.Do("wait 112");
		// Game over has not come after 112 of play, and it has come by 117.
		Assert.False(Active("GameOver"));
		play.Do("wait 5");
		Assert.True(Active("GameOver"));
		Assert.Equal("0", Text("Timer"));
		Assert.False(Get<SoundController>("SoundController").audioIngame.isPlaying);
		play.Do("click GameOver showLoadingScreen");
		Assert.True(Active("GameOverLoading"));
		play.Do("wait 1.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.True(Active("MainMenu"));
	}

	[Fact]
	public void SmallSceneBehaviours()
	{
		using var play = new Play();
		play.PlayLevel();
		play.Shoot(4);
		play.Do("wait 0.1");
		var ring = Get<CircleRings>("Ring");
		var colours = new[] { Color.red, Color.green, Color.blue, Color.cyan };
		// Integer division picks the colour: a counter of 150 gives index 0 (red), 200 gives 1
		// (green), 300 gives 3 (cyan).
		Assert.Equal(colours[ring.RingPointsCounter / 50 - 3], Get<MeshRenderer>("Ring").material.color);
		// The last argument is the precision, so the angle is compared to one decimal place.
		Assert.Equal(180f, Obj("HealthBar").transform.eulerAngles.y, 1);
		play.Do("click Heli SetRotaion");
		Assert.Equal(Vector3.zero, Obj("Heli").transform.localEulerAngles);
		play.Do("touch PoliceStation EnemyCar");
		Assert.True(Get<hoMove>("StationPoliceCar").moving);
		// Either voice is accepted, so the test does not depend on which one is played.
		Assert.Contains(Get<SoundController>("SoundController").audioIngame.oneShots.Last().name, new[] { "voice 2", "voice 3" });
		bool done = false;
		// The callback must not run until the 0.2 wait inside Wait is over, so it is unset at 0.1
		// and set by 0.3.
		Game.ExecuteAfterCoroutine(Wait(), () => done = true);
		play.Do("wait 0.1");
		Assert.False(done);
		play.Do("wait 0.2");
		Assert.True(done);
	}

	static System.Collections.IEnumerator Wait()
	{
		yield return new WaitForSeconds(0.2f);
	}
}

/*
 * Checks the game's rules directly: unlocking, waves, hazards, time-based bonuses, the prize
 * wheel, random choice and the cash and spin counters. Most tests start a Play, seed PlayerPrefs
 * in its setup action and drive play with commands. Some also call game methods such as
 * SetUnlockLevels or GetRandom directly and compare the results.
 */
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>The rules the game rests on, related cases grouped.</summary>
public class RuleTests
{
	[Fact]
	public void LevelsUnlockUpToTenAndMissionsOneAfterAnother()
	{
		// Mission flags use 0 for open, so missions 0 and 1 start open and mission 2 starts
		// locked.
		using var play = new Play(() => { PlayerPrefs.SetInt("Mission_0", 0); PlayerPrefs.SetInt("Mission_1", 0); PlayerPrefs.SetInt("Mission_2", 1); });
		Game.SelectedLevel = 3;
		// Completing level 3 unlocks up to 4; replaying level 1 afterwards does not lower that.
		Game.SetUnlockLevels();
		Game.SelectedLevel = 1;
		Game.SetUnlockLevels();
		Assert.Equal(4, Game.GetUnlockLevels());
		Game.SelectedLevel = 10;
		// Completing level 10 unlocks at most 10, not 11.
		Game.SetUnlockLevels();
		Assert.Equal(10, Game.GetUnlockLevels());
		play.Do(ToMissions);
		// Index 1 is open here, and the selected mission becomes the one-based 2.
		play.Do("click MissionSelection MissionClicked 1");
		Assert.Equal(2, Game.SelectedMission);
		// With mission 2 selected, unlocking sets Mission_2, the next mission, to 0.
		Game.MissionUnLock();
		Assert.Equal(0, PlayerPrefs.GetInt("Mission_2"));
		play.Do("click MissionSelection ContinuePressed", "wait 1.5", "click VehicleSelection ContinuePressed", "wait 1.5", "click MissileScreen PlayBtn", "wait 0.5");
		// For mission 2 the enemy car starts at Waypoint3 under the dusk skybox.
		Assert.Equal(Obj("Waypoint3").transform.position, Obj("EnemyCar").transform.position);
		Assert.Equal("dusk sky", RenderSettings.skybox.name);
	}

	[Fact]
	public void WavesComeInOrderAToEAndTheLastLevelUnlocksTheNextMission()
	{
		using var play = new Play();
		// The left arrow wraps from level 1 to level 10.
		play.PlayLevel("LeftArrowPressed");
		Assert.Equal(10, Game.SelectedLevel);
		foreach (var type in new[] { "EnemyWithCar", "EnemyWithGun", "EnemyWithMissile", "EnemyWithGrenade", "EnemyWithMine" })
		{
			// Each wave brings two enemy cars of the same type, in the order listed.
			Assert.Equal(new[] { type, type }, All("EnemyCar").Select(e => e.GetComponent<EnemyController>().selectedType.ToString()));
			// Eight shots followed by a short wait clear a wave before the next type is checked.
			play.Shoot(8);
			play.Do("wait 0.1");
		}
		// Five waves of two make 10 of 10 targets.
		Assert.Equal("10/10", Text("Targets"));
		// After the last level, Next returns to scene 0 and opens the next mission.
		play.Do("wait 7", "click LevelComplete NextLevel", "wait 0.1");
		Assert.Equal(0, Application.loadedLevel);
		Assert.Equal(0, PlayerPrefs.GetInt("Mission_1"));
		Assert.True(Active("MissionSelection") && Active("Mission2") && !Active("Mission2Lock"));
	}

	[Fact]
	public void SkippedIntroUncoversTheScreen()
	{
		using var play = new Play();
		play.PlayLevel();
		Assert.True(Active("GamePlayPanel"));
		Assert.Equal(0f, Get<ScreenFaderSB>("ScreenFader").alpha);
	}

	[Fact]
	public void GrenadeHurtsThePlayerAwayFromEnemiesAndAMineTakesTheCarsControl()
	{
		using var play = new Play();
		// The right arrow from level 1 selects level 2.
		play.PlayLevel("RightArrowPressed");
		play.Do("move PoliceCar0 0 0 100", "wait 8");
		Assert.Equal(EnemyController.EnemyType.EnemyWithGrenade, Get<EnemyController>("EnemyCar").selectedType);
		var player = Get<PlayerController>("PoliceCar0");
		play.Do("touch Grenade PoliceCar0");
		Assert.Equal(100, player.currentHealth);
		// An enemy close to the grenade keeps it from going off: it stays and health is unchanged.
		play.Do("move Grenade 0 0 92", "move EnemyCar 0 0 94", "touch Grenade PoliceCar0");
		Assert.Single(All("Grenade"));
		// With the enemy away and the grenade at the car, it explodes once for 10 damage and is
		// removed.
		play.Do("move EnemyCar 0 0 200", "move Grenade 0 0 100", "touch Grenade PoliceCar0");
		Assert.Equal(90, player.currentHealth);
		Assert.Empty(All("Grenade"));
		play.Shoot(4);
		// The mine takes another 10 and disables driving, steering and weapons.
		play.Do("wait 8", "touch Mine PoliceCar0");
		Assert.Equal(80, player.currentHealth);
		Assert.False(player.enabled || player.rccCarController.enabled || player.weaponController.enabled);
		// The mine also pushes the car upward.
		Assert.True(Get<Rigidbody>("PoliceCar0").force.y > 0);
	}

	[Fact]
	public void LoginBonusReturnsAfter24HoursAndItsDaysStartAgainAfterTheSeventh()
	{
		// LoginDayTime is written with DateTime.ToString; 25 hours ago shows the bonus, 23 hours
		// ago does not.
		foreach (var (hours, shown) in new[] { (25, true), (23, false) })
			using (var play = new Play(() => { PlayerPrefs.SetInt("HasLogin", 0); PlayerPrefs.SetString("LoginDayTime", DateTime.Now.AddHours(-hours).ToString()); }))
			{
				play.Do("wait 1.1");
				Assert.Equal(shown, Active("DailyBonus"));
			}
		// After six gifts, day 7 is claimable; claiming it gives 1000 and restarts the count at 0.
		using (var play = new Play(() => PlayerPrefs.SetInt("CurrentGiftCollected", 6)))
		{
			play.Do("wait 1.1");
			Assert.True(Get<UnityEngine.UI.Button>("Day7").interactable);
			play.Do("click DailyBonus RewardCollected_Day7");
			Assert.Equal(0, PlayerPrefs.GetInt("CurrentGiftCollected"));
			Assert.Equal(1000, Constants.GetTotalCash());
		}
	}

	[Fact]
	public void FreeSpinIsDue23HoursAfterTheLastAndCountsDownToIt()
	{
		foreach (var (elapsed, free) in new[] { (new TimeSpan(5, 20, 10), false), (new TimeSpan(23, 1, 0), true) })
			using (var play = new Play(() =>
			{
				// 23:00:00 minus 5:20:10 leaves the 17:39:50 expected below; 23:01:00 is past due,
				// so the spin is free.
				PlayerPrefs.SetString("LastSpin", (DateTime.Now - elapsed).ToBinary().ToString());
				PlayerPrefs.SetString("SpinAvailable", "true");
			}))
			{
				play.Do("click MainMenu SpinPressed", "wait 1.5");
				Assert.Equal(free, Active("FreeSpinPanel"));
				if (!free) Assert.Equal("17:39:50", Text("Hours") + Text("Minutes") + Text("Seconds"));
			}
	}

	[Fact]
	public void WheelStopsOnTheDrawnPrizeAndGivesIt()
	{
		using var play = new Play();
		play.Do("click MainMenu SpinPressed", "wait 1.5");
		// The wheel's items are replaced before spinning; the item with 100 percent is always
		// drawn.
		Get<DailyBonusController>("Wheel").BonusItems = new[]
		{
			new BonusItem { ID = 2, ProbabilityPercent = 0, Angle = 45 },
			new BonusItem { ID = 5, ProbabilityPercent = 100, Angle = 180 },
		};
		play.Do("click Spin ButtonPressed Play", "wait 4.5");
		// Prize ID 5 gives 300 cash.
		Assert.Equal("you have got 300 Cash", Text("RewardText"));
		Assert.Equal(300, Constants.GetTotalCash());
		// The wheel ends five full turns plus 180 degrees backward, -1980, compared to one decimal
		// place.
		Assert.Equal(-(360 * 5 + 180f), Obj("WheelDisc").transform.localEulerAngles.z, 1);
	}

	[Fact]
	public void PaidSpinTakes100CashOrOffersAVideo()
	{
		using var play = new Play();
		play.Do("click MainMenu SpinPressed", "wait 1.5", "click Spin ButtonPressed buySpin");
		// With no cash, buying a spin offers a video instead.
		Assert.Equal("FreeSpinVideo", PopUps().Single().action);
		play.Do("click PopUp PopUpAction");
		Assert.EndsWith("(Unity)", PopUps("MyPopup").Single().msg.text);
		Constants.SetTotalCash(100);
		// With 100 cash the paid spin takes it all.
		play.Do("click Spin ButtonPressed buySpin");
		Assert.Equal(0, Constants.GetTotalCash());
		play.Do("wait 4.5");
		Assert.True(Active("RewardPanel"));
		// A paid spin, unlike the free one, doesn't write DailyLoginDay.
		Assert.False(PlayerPrefs.HasKey("DailyLoginDay"));
	}

	[Fact]
	public void GetRandomPicksByCumulativeChanceAndRejectsMoreThanOne()
	{
		// Chances adding up to more than one (0.6 + 0.5) throw.
		Assert.Throws<Exception>(() => ProbabilityController.GetRandom(new[] { 0.6f, 0.5f }));
		// An empty list gives -1.
		Assert.Equal(-1, ProbabilityController.GetRandom(new float[0]));
		// The first nonzero cumulative chance wins, index 1.
		Assert.Equal(1, ProbabilityController.GetRandom(new[] { 0f, 1f }));
		var items = new[] { new BonusItem { ID = 1, ProbabilityPercent = 0 }, new BonusItem { ID = 2, ProbabilityPercent = 100 } };
		// The call returns index 0, and the item now in the first slot is the 100-percent one, ID
		// 2.
		Assert.Equal(0, ProbabilityController.ChoiceRandom(items));
		Assert.Equal(2, items[0].ID);
	}

	[Fact]
	public void CashAndSpinCountsAddTheirChanges()
	{
		using var play = new Play();
		Constants.SetTotalCash(500);
		// SetTotalCash adds its argument: 500 - 200 gives 300.
		Constants.SetTotalCash(-200);
		Assert.Equal(300, Constants.GetTotalCash());
		var store = Get<StoreManager>("StoreManager");
		store.addSpins(2);
		store.consumeSpin();
		// Two added minus one consumed leaves 1.
		Assert.Equal(1, store.GetTotalSpins());
	}

	[Fact]
	public void SubscriptionRequestReportsAFailedAnswer()
	{
		// The proxy answers 500 from here on, so the subscription request fails.
		ProxyStatus = 500;
		try
		{
			using var play = new Play();
			for (int i = 0; i < 100 && !play.Output.Contains("Loading Error"); i++) { play.Do("wait 0.1"); Thread.Sleep(20); }
			Assert.Contains("Loading Error", play.Output);
		}
		finally { ProxyStatus = 200; }
	}
}

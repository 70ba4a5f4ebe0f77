/*
 * Plays the main menu scene as a player would, one scenario per test, through the Play harness.
 * Each test builds a Play, which clears PlayerPrefs, runs an optional setup before the scene
 * starts and captures everything printed. It then feeds commands such as "click <object> <method>
 * [argument]" or "wait <seconds>" to Play.Do. The tests check the printed text, PlayerPrefs, the
 * cash helpers and which scene objects are active. Disposing the Play puts the console back.
 */
using System;
using System.Linq;
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

/// <summary>What a player does in the main menu scene, one test each, driven as a player drives them.</summary>
public class MenuTests
{
	[Fact]
	public void MainMenuOpensEachPanelAfterTheFade()
	{
		// The using declaration matters: Dispose restores Console.Out, which the constructor
		// redirected into this test's buffer.
		using var play = new Play();
		// No command has run yet, so the menu music has to be started by setup alone.
		Assert.True(Get<SoundController>("SoundController").audioMainMenu.isPlaying);
		// Half a second after Play the mission panel is still hidden, because the switch waits for
		// the fade.
		play.Do("click MainMenu Play", "wait 0.5");
		Assert.False(Active("MissionSelection"));
		// The clicks are issued back to back, before the final wait, so several panels fade in
		// during the same stretch.
		play.Do("wait 1", "click MainMenu SpinPressed", "click MainMenu CrossPressed", "click MainMenu settingPressed", "wait 1.5");
		// While missions are shown, the back button takes the place of the exit button.
		Assert.True(Active("MissionSelection") && Active("BackBtn") && !Active("ExitBtn"));
		// Opening one panel does not close the others here; all four remain active together.
		Assert.True(Active("Spin") && Active("BackSpinBtn") && Active("QuitDialog") && Active("Settings"));
		// PlayerPrefs start empty, so the cash shown afterwards comes from the free cash popup's
		// action.
		play.Do("click MainMenu FreeCashPressed", "click TopBar StoreBtnPressed", "click FreeCashPopUp PopUpAction");
		// The popup is found under Store after the store opened, so opening the store moved it
		// there.
		Assert.Equal("Store", Obj("FreeCashPopUp").transform.parent.name);
		Assert.Equal("100", Text("Cash"));
	}

	[Fact]
	public void MissionChoiceRefusesLockedMissionsAndWrapsTheLevelArrows()
	{
		using var play = new Play();
		play.Do(ToMissions);
		// On a fresh start only the first mission is open; the other two show their lock overlays.
		Assert.True(Active("Mission1") && !Active("Mission1Lock") && Active("Mission2Lock") && Active("Mission3Lock"));
		// Index 1 is still locked, so the click is refused and no mission text is printed.
		Assert.DoesNotContain("Mission No", play.Do("click MissionSelection MissionClicked 1"));
		// The analytics label is 1 for index 0, so the printed mission number is one-based.
		Assert.Contains("SelectedMission Button / Click / True / 1", play.Do("click MissionSelection MissionClicked 0"));
		Assert.Equal("1/10", Text("LevelNumber"));
		Assert.EndsWith("Suspects: 3", Text("MissionMsg"));
		// The left arrow from level 1 wraps around to the last level, 10.
		play.Do("click MissionSelection LeftArrowPressed");
		Assert.Equal("10/10", Text("LevelNumber"));
		// Level 10 is not unlocked on a fresh start, so the lock button replaces Next.
		Assert.True(Active("LockBtn") && !Active("NextBtn"));
		// The right arrow from 10 wraps back to 1, and Next returns.
		play.Do("click MissionSelection RightArrowPressed");
		Assert.Equal("1/10", Text("LevelNumber"));
		Assert.True(Active("NextBtn") && !Active("LockBtn"));
		play.Do("click MissionSelection ContinuePressed", "wait 1.5");
		Assert.True(Active("VehicleSelection") && !Active("MissionSelection"));
		// Each panel change needs its own 1.5-second wait for the fade to finish.
		play.Do("click VehicleSelection BackPressed", "wait 1.5", "click MissionSelection homePressed", "wait 1.5");
		// On the main menu the exit button is shown again.
		Assert.True(Active("MainMenu") && Active("ExitBtn"));
	}

	[Fact]
	public void VehicleIsSelectedOrBoughtWhenTheCashCoversIt()
	{
		// The setup action runs after PlayerPrefs are cleared and before the scene starts, so the
		// game begins with 2000 cash.
		using var play = new Play(() => PlayerPrefs.SetInt("TotalCash", 2000));
		play.Do(ToVehicles);
		Assert.True(Active("Vehicle0") && Active("Vehicle1Lock"));
		// Vehicle 2 costs more than 2000, so only the shortage popup appears.
		play.Do("click VehicleSelection VehicleClicked 2");
		Assert.Equal("NOT ENOUGH CASH", PopUps().Single().title.text);
		// The 0.3-second wait lets the closed popup disappear, so the next Single() finds just the
		// new offer.
		play.Do("click PopUp closePopUp", "wait 0.3", "click VehicleSelection VehicleClicked 1");
		Assert.Equal("Vehicle_1", PopUps().Single().action);
		// The first click on the offer buys the vehicle; the second click selects the now-owned
		// vehicle.
		play.Do("click PopUp PopUpAction", "click VehicleSelection VehicleClicked 1");
		// 2000 - 500 leaves 500, so vehicle 1 took 1500, and the label and the stored total agree.
		Assert.Equal(500, Constants.GetTotalCash());
		Assert.Equal("500", Text("Cash"));
		Assert.True(Active("Vehicle1") && !Active("Vehicle1Lock"));
		Assert.Equal(1, Game.SelectedVehicle);
		play.Do("click VehicleSelection ContinuePressed", "wait 1.5");
		// The missile screen brings its own back button and hides the vehicle one.
		Assert.True(Active("MissileScreen") && Active("BackMissileBtn") && !Active("BackVehicleBtn"));
	}

	[Fact]
	public void MissilePacksTakeTheirPriceOrOfferTheStore()
	{
		// 16000 is exactly the sum of the three pack prices, as the zero balance after the loop
		// shows.
		using var play = new Play(() => PlayerPrefs.SetInt("TotalCash", 16000));
		play.Do(ToMissiles);
		foreach (var pack in new[] { "MissilePack", "MissilePack2", "MissilePack3" })
		{
			// Each pack asks for confirmation first; the wait after accepting clears that popup
			// before the next pack.
			play.Do("click MissileScreen " + pack);
			Assert.Equal("CONFIRMATION", PopUps().Single().title.text);
			play.Do("click PopUp PopUpAction", "wait 0.3");
		}
		Assert.Equal(0, Constants.GetTotalCash());
		// All three packs together add up to 28 missiles.
		Assert.Equal(28, PlayerPrefs.GetInt("TotalMissile"));
		// With no cash left, accepting the popup opens the store instead of buying.
		play.Do("click MissileScreen MissilePack", "click PopUp PopUpAction");
		Assert.True(Active("Store"));
		// Back from missiles goes to vehicle selection, not to the menu.
		play.Do("click MissileScreen BackBtn", "wait 1.5");
		Assert.True(Active("VehicleSelection") && !Active("MissileScreen"));
	}

	[Fact]
	public void DailyBonusIsClaimedOnTheFirstStart()
	{
		using var play = new Play();
		// The bonus panel appears only after about a second, so the wait is 1.1 seconds.
		play.Do("wait 1.1");
		var days = Get<DailyBonusUiController>("DailyBonus").RewardImages;
		// On the first start only day 1 can be claimed.
		Assert.True(Active("DailyBonus") && days[0].interactable && !days[1].interactable);
		play.Do("click DailyBonus RewardCollected_Day1");
		Assert.Equal(100, Constants.GetTotalCash());
		Assert.Equal("100", Text("Cash"));
		// The claimed day's first child, its collected mark, is switched on.
		Assert.True(days[0].transform.GetChild(0).gameObject.activeSelf);
		// Exactly one coin effect is spawned per claim.
		Assert.Single(All("CoinsEffect"));
		Assert.Equal(1, PlayerPrefs.GetInt("CurrentGiftCollected"));
	}

	[Fact]
	public void DailySpinGivesTheDrawnPrizeAndStartsTheCountdown()
	{
		using var play = new Play();
		play.Do("click MainMenu SpinPressed", "wait 1.5");
		Assert.True(Active("FreeSpinPanel") && !Active("BuyPanel"));
		// A fresh start holds one free spin.
		Assert.Equal("Remaining Spins  1", Text("RemainingSpins"));
		play.Do("click Spin ButtonPressed Play");
		// The play button is disabled while the wheel turns, so a second spin can't start.
		Assert.False(Get<Button>("SpinPlayBtn").interactable);
		// The spin and its result take about 4.5 seconds.
		play.Do("wait 4.5");
		Assert.True(Active("RewardPanel"));
		// DailyLoginDay reads 2 after this free spin.
		Assert.Equal(2, PlayerPrefs.GetInt("DailyLoginDay"));
		Assert.StartsWith("you have got", Text("RewardText"), StringComparison.OrdinalIgnoreCase);
		play.Do("click Spin rewardOK");
		Assert.True(Active("BuyPanel") && !Active("FreeSpinPanel"));
		// Right after a free spin the countdown shows 23 hours until the next one.
		Assert.Equal("23", Text("Hours"));
		// LastSpin is stored as DateTime.ToBinary text; moving it back 23 hours makes the spin due
		// again.
		PlayerPrefs.SetString("LastSpin", (DateTime.Now - TimeSpan.FromHours(23)).ToBinary().ToString());
		// One short wait lets the countdown notice and swap the panels back.
		play.Do("wait 0.1");
		Assert.True(Active("FreeSpinPanel") && !Active("BuyPanel"));
	}

	[Fact]
	public void StoreOpensAndAnUnpaidPurchaseShowsOneFailure()
	{
		using var play = new Play();
		play.Do("click TopBar StoreBtnPressed");
		// While the store is open, the menu camera is off.
		Assert.True(Active("Store") && Active("StoreBackBtn") && !Active("MenuCamera"));
		// Purchases aren't answered as paid by default, so this one fails with exactly one popup
		// and no cash.
		play.Do("click Store PurchaseConsumable cp_1");
		Assert.Equal(new[] { "Purchase Failed" }, PopUps("MyPopup").Select(p => p.title.text));
		Assert.Equal(0, Constants.GetTotalCash());
		play.Do("click Store BackBtn");
		Assert.True(!Active("Store") && Active("MenuCamera"));
	}

	[Fact]
	public void PaidPurchasesGiveTheCashPackAndRemoveTheAds()
	{
		using var play = new Play();
		// From this point purchases are answered as paid.
		UM_InAppPurchaseManager.AnswerPaid = true;
		play.Do("click Store PurchaseConsumable cp_2", "click Store PurchaseNonConsumable remove_ads");
		// Cash starts at 0, so cp_2 alone gives 25000.
		Assert.Equal(25000, Constants.GetTotalCash());
		Assert.Equal("25000", Text("Cash"));
		Assert.Equal(1, PlayerPrefs.GetInt("RemoveAdsStatus"));
		// There is one success popup for each of the two purchases.
		Assert.Equal(2, PopUps("MyPopup").Count(p => p.title.text == "Purchase success"));
		// Once ads are removed, showing the banner prints no banner line.
		Assert.DoesNotContain("banner 1 shown", play.Do("click IntegrationManager ShowBanner"));
	}

	[Fact]
	public void EachAdReachesItsStandInAndRewardedVideosEndInTheirPopup()
	{
		using var play = new Play();
		// Every ad call in this sequence prints its own tagged line to the captured output.
		var printed = play.Do("click IntegrationManager HideBanner", "click IntegrationManager ShowAdmobInterstetials",
			"click IntegrationManager ShowUnity_SkipableVideo", "click IntegrationManager ShowHeyzApp_SkipableVideo_Or_Interstitial",
			"click IntegrationManager ShowChartBoost_Interstitial", "click IntegrationManager ShowMoreGames",
			"click IntegrationManager ShowUnityAds_RewardedVideo", "click IntegrationManager ShowHeyzApp_RewardsVideo",
			"click IntegrationManager ShowChartBoost_RewardedVideo");
		foreach (var line in new[] { "[Ads] banner 1 hidden", "[Ads] interstitial shown", "[UnityAds] shown", "[Heyzap] interstitial shown",
			"[Chartboost] interstitial shown", "[Chartboost] more apps shown", "didCompleteRewardedVideo: reward 1 at location Default" })
			Assert.Contains(line, printed);
		// Only the output after this mark is checked, so the incentivized line must come from the
		// direct call below.
		int from = play.Output.Length;
		// Called directly because it takes a reward type and an amount.
		Get<IntegrationManager>("IntegrationManager").ShowHeyzApp_RewardsVideo("Cash", 100);
		Assert.Contains("[Heyzap] incentivized shown", play.Output.Substring(from));
		// Each rewarded video ends with a MyPopup whose message closes with the ad network in
		// parentheses.
		var messages = PopUps("MyPopup").Select(p => p.msg.text).ToArray();
		Assert.Contains(messages, m => m.EndsWith("(Unity)"));
		Assert.Contains(messages, m => m.EndsWith("(Heyzap)"));
	}

	[Fact]
	public void ScreensAndButtonsReachTheAnalytics()
	{
		using var play = new Play();
		// Setup alone prints the tracking id and the first screen hit.
		Assert.Contains("[Analytics] tracking id: analytics-id", play.Output);
		Assert.Contains("[Analytics] screen hit: Main Menu Screen", play.Output);
		// Button events are logged with value -1.
		Assert.Contains("[Analytics] event: Spin Button / Click / True / -1", play.Do("click MainMenu SpinPressed", "wait 1.5"));
		Assert.Contains("[Analytics] event: Play Button / Click / True / -1", play.Do("click MainMenu Play", "wait 1.5"));
		Assert.Contains("[Analytics] screen hit: Mission Selection Screen", play.Output);
	}

	[Fact]
	public void LeaderboardShowsThePlayerAndSubmitsTheScoreFirst()
	{
		using var play = new Play(() => PlayerPrefs.SetInt("TotalScore", 150));
		// One short wait lets sign-in fill in the player's name.
		play.Do("wait 0.1");
		Assert.Equal("Local Player", Text("ProfileName"));
		Assert.Equal("Local Player", Text("BoardPlayerName"));
		// The icons are captured now and compared after another frame, to show later frames don't
		// replace them.
		var icons = new[] { Get<Image>("BoardPlayerIcon").overrideSprite, Get<Image>("ProfileIcon").overrideSprite };
		play.Do("wait 0.1");
		Assert.Equal(icons, new[] { Get<Image>("BoardPlayerIcon").overrideSprite, Get<Image>("ProfileIcon").overrideSprite });
		Assert.NotNull(icons[0]);
		var printed = play.Do("click LeaderBoard ShowLeaderBoardUI");
		// Submitting the stored score, 150, must be printed before the leaderboard UI opens.
		Assert.True(printed.IndexOf("score 150 submitted") < printed.IndexOf("leaderboard UI shown: leaderboard_high_score"));
		// A progress of 5 is stored as is.
		Get<LeaderBoardManager>("LeaderBoard").SubmitAchievement("chase", true, 5);
		// The test command records a full 100 for the named achievement.
		play.Do("click IntegrationManager SubmitAchTest_Android first");
		Assert.Equal(5f, UM_GameServiceManager.Instance.Achievements["chase"]);
		Assert.Equal(100f, UM_GameServiceManager.Instance.Achievements["first"]);
		play.Do("click LeaderBoard ResetAchievements");
		// Resetting clears every stored achievement.
		Assert.Empty(UM_GameServiceManager.Instance.Achievements);
	}

	[Fact]
	public void EachShareTypeHandsItsContentToTheShareStandIn()
	{
		using var play = new Play();
		var printed = play.Do("click IntegrationManager Share", "click IntegrationManager Share_Facebook_Texture",
			"click IntegrationManager Share_Twitter_ScreenShot", "click IntegrationManager Share_WhatsApp_Texture");
		// Plain sharing sends no texture; the others send textures of the sizes shown.
		Assert.Contains("[Share] Media: Game / Chase the suspects with me! + no texture", printed);
		Assert.Contains("[Share] Facebook: Chase the suspects with me! + texture 512x256", printed);
		Assert.Contains("[Share] Twitter: Chase the suspects with me! + texture 1280x720", printed);
		Assert.Contains("[Share] Whatsapp: Chase the suspects with me! + texture 512x256", printed);
	}

	[Fact]
	public void NotificationsAreScheduledOnPauseAndTheLaunchOneShowsItsPopup()
	{
		// The variable is set before Play so setup treats the launch as coming from notification
		// 7.
		Environment.SetEnvironmentVariable("LAUNCH_NOTIFICATION_ID", "7");
		try
		{
			using var play = new Play();
			var popup = PopUps("MyPopup").Single();
			Assert.Equal("Notification", popup.action);
			Assert.Contains("notification id: 7", popup.msg.text);
			// Accepting the notification popup gives 100 cash.
			play.Do("click MyPopup PopUpAction");
			Assert.Equal(100, Constants.GetTotalCash());
			Assert.Equal("100", Text("Cash"));
			play.Do("pause");
			// Pausing schedules two notifications in this order; resuming clears them.
			Assert.Equal(new[] { "Your free spin is ready!", "The suspects are on the run again!" }, AndroidNotificationManager.Instance.Scheduled.Select(b => b.Message));
			play.Do("resume");
			Assert.Empty(AndroidNotificationManager.Instance.Scheduled);
		}
		finally { Environment.SetEnvironmentVariable("LAUNCH_NOTIFICATION_ID", null); }
	}

	[Fact]
	public void QuitDialogClosesOpensStorePagesAndQuits()
	{
		using var play = new Play();
		play.Do("click MainMenu CrossPressed", "wait 1.5");
		Assert.True(Active("QuitDialog"));
		// The second game's button prints the store page it opens.
		Assert.Contains("[OpenURL] https://play.google.com/store/apps/details?id=com.example.game2", play.Do("click QuitDialog Game2Pressed"));
		play.Do("click QuitDialog NoPressed");
		Assert.False(Active("QuitDialog"));
		// Program.Do is called directly because Play.Do drops its result; the yes button must make
		// it return false.
		Assert.False(Program.Do("click QuitDialog YesPressed"));
	}

	[Fact]
	public void LevelSelectScreenOpensUnlockedStagesAndLoadsTheirScenes()
	{
		// With UnlockLevels at 3, stages 1 to 3 are open and stage 4 is not.
		using var play = new Play(() => PlayerPrefs.SetInt("UnlockLevels", 3));
		play.Do("click LevelSelect SetActive true", "wait 0.3");
		Assert.True(Get<Button>("Stage1").interactable && Get<Button>("Stage3").interactable && !Get<Button>("Stage4").interactable);
		// A stage's first child is its lock overlay, hidden on stage 3 and shown on stage 4.
		Assert.True(!Obj("Stage3").transform.GetChild(0).gameObject.activeSelf && Obj("Stage4").transform.GetChild(0).gameObject.activeSelf);
		play.Do("key Escape", "wait 0.1");
		// Two main menu screen hits, one from setup and one after Escape, show that Escape went
		// back to the menu.
		Assert.Equal(2, play.Output.Split("screen hit: Main Menu Screen").Length - 1);
		play.Do("click LevelSelect SetActive true", "click LevelSelect Play");
		Assert.True(Active("LevelLoading"));
		// Loading a level hides the banner.
		Assert.Contains("[Ads] banner 1 hidden", play.Output);
		play.Do("wait 0.2");
		// After 0.2 seconds the level scene, index 1, is loaded.
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SubscriptionRequestSendsTheAccountAndTheStoredEmail()
	{
		using var play = new Play(() => PlayerPrefs.SetString("PlayerGPS", "me@mail.example"));
		// The reply comes from the proxy thread, so each pass advances game time by 0.1 seconds
		// and sleeps 20 ms of real time, for at most 100 passes.
		for (int i = 0; i < 100 && !play.Output.Contains("Success"); i++) { play.Do("wait 0.1"); Thread.Sleep(20); }
		Assert.Contains("Success", play.Output);
		// Requests is filled by the proxy thread, so it is read under the same lock; the stored
		// email is sent URL-encoded.
		lock (Requests) Assert.Contains("http://www.example-games.example/xee/subscribe.php?name=Melvovel&email=me%40mail.example&city=", Requests);
	}

	[Fact]
	public void SoundsFollowTheSettings()
	{
		using var play = new Play();
		var sound = Get<SoundController>("SoundController");
		// Opening settings plays a click while sound is still on.
		Assert.Contains("[Sound] click", play.Do("click MainMenu settingPressed", "wait 1.2"));
		play.Do("click Settings MusicPressed", "click Settings SoundPressed");
		Assert.False(sound.audioMainMenu.isPlaying);
		Assert.Equal("Music: OFF", Text("MusicLabel"));
		// The default of 1 means only a stored 0 can pass.
		Assert.Equal(0, PlayerPrefs.GetInt("Music", 1));
		// With sound off, clicks print nothing.
		Assert.DoesNotContain("[Sound]", play.Do("click TopBar StoreBtnPressed"));
		play.Do("click Settings MusicPressed", "click Settings SoundPressed");
		Assert.True(sound.audioMainMenu.isPlaying);
		Assert.Equal("Sound: ON", Text("SoundLabel"));
		Assert.Contains("[Sound] click", play.Do("click Store BackBtn"));
		// Both are switched off again before the level, so no sound is printed during play.
		play.Do("click Settings MusicPressed", "click Settings SoundPressed", "click Settings SetActive false");
		Assert.DoesNotContain("[Sound]", play.PlayLevel());
		Assert.False(sound.audioIngame.isPlaying);
		play.Do("click HUD PauseBtnPressed", "click Pause Home", "wait 0.1");
		Assert.True(Active("MainMenu"));
		// Returning home from pause leaves both tracks silent because music is still off.
		Assert.False(sound.audioMainMenu.isPlaying || sound.audioIngame.isPlaying);
	}

	[Fact]
	public void SlideshowShowsTheNextSprite()
	{
		using var play = new Play();
		// Slides change every two seconds, so the first change is seen at 2.1 seconds.
		play.Do("wait 2.1");
		Assert.Equal("slide 1", Get<Image>("Slideshow").overrideSprite.name);
		play.Do("wait 2");
		Assert.Equal("slide 2", Get<Image>("Slideshow").overrideSprite.name);
	}
}

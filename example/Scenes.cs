// The two scenes the scripts load, built from the game's classes with the values a scene would
// hold. Art and sounds are blank placeholders.
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;

public static class Scenes
{
	/// <summary>Enemies of each kind (A to E) in each of the ten levels.</summary>
	static readonly int[][] Waves =
	{
		new[] { 1, 2, 0, 0, 0 }, new[] { 0, 0, 0, 1, 1 }, new[] { 1, 2, 0, 1, 0 }, new[] { 2, 0, 1, 1, 0 }, new[] { 0, 2, 1, 0, 1 },
		new[] { 1, 1, 1, 1, 1 }, new[] { 2, 2, 1, 1, 0 }, new[] { 0, 2, 2, 1, 1 }, new[] { 2, 2, 2, 1, 1 }, new[] { 2, 2, 2, 2, 2 },
	};
	/// <summary>
	/// Sums each row of Waves into that level's enemy total: level 1 {1,2,0,0,0} gives 3, level 10
	/// gives 10. Being a property, it builds a new array on every read, so the mission screen and
	/// GameSceneController each hold their own copy.
	/// </summary>
	static int[] EnemiesInEachLevel => Waves.Select(w => w.Sum()).ToArray();

	/// <summary>
	/// Builds a named object, puts it under the parent with its local transform kept
	/// (worldPositionStays false), then sets the active flag. With no parent it stays a root
	/// object, which Program.Show starts its tree from.
	/// </summary>
	static GameObject Obj(string name, GameObject parent = null, bool active = true)
	{
		var g = new GameObject(name);
		if (parent != null) g.transform.SetParent(parent.transform, false);
		g.SetActive(active);
		return g;
	}

	/// <summary>
	/// Adds the component and then runs the optional setter on it, so a caller can fill its fields
	/// inside one expression and still get the component back. A null setter only adds the
	/// component.
	/// </summary>
	static T Add<T>(GameObject g, Action<T> set = null) where T : Component
	{
		var c = g.AddComponent<T>();
		set?.Invoke(c);
		return c;
	}

	/// <summary>
	/// A label is a new object holding one Text, empty unless text is given. Btn builds a bare
	/// Button with no label of its own.
	/// </summary>
	static Text Label(string name, GameObject parent, string text = "", bool active = true) => Add<Text>(Obj(name, parent, active), t => t.text = text);
	static Button Btn(string name, GameObject parent, bool active = true) => Add<Button>(Obj(name, parent, active));
	static AudioClip Clip(string name) => new AudioClip(name);
	static Texture2D Tex(string name) => new Texture2D(1, 1) { name = name };

	/// <summary>
	/// Builds a pop-up prefab whose title, message and OK button are children of the prefab, with
	/// the PopUp fields pointing at them. action is the string the PopUp is given. The menu makes
	/// one blank pop-up with a null action and one with "FreeCashOk".
	/// </summary>
	static GameObject PopUpPrefab(string name, string action, string title, string msg, string button)
	{
		var p = Host.Prefab(name);
		Add<PopUp>(p, c =>
		{
			c.title = Label("Title", p, title);
			c.msg = Label("Message", p, msg);
			// The button text is a child of OkBtn, not of the prefab root.
			c.buttonText = Label("ButtonText", Btn("OkBtn", p).gameObject, button);
			c.action = action;
			c.clicked = Clip("click");
			c.popupSound = Clip("popup");
		});
		return p;
	}

	/// <summary>
	/// Adds an Explosion child holding a Detonator and a DetonatorForce, both left disabled.
	/// </summary>
	static GameObject Explosion(GameObject parent)
	{
		var e = Obj("Explosion", parent);
		Add<Detonator>(e).enabled = false;
		Add<DetonatorForce>(e).enabled = false;
		return e;
	}

	/// <summary>
	/// Objects are created before the components whose fields point at them, so each setter can
	/// assign finished objects. Panels reached through the menu start inactive.
	/// </summary>
	public static void MainMenu()
	{
		var popUp = PopUpPrefab("PopUp", null, "", "", "");
		var coinsEffect = Host.Prefab("CoinsEffect");

		var sound = Obj("SoundController");
		// The three AudioSources sit on child objects of SoundController, each given its clip
		// here.
		Add<SoundController>(sound, s =>
		{
			s.buttonClickClip = Clip("click"); s.mainMenuBg = Clip("menu music"); s.ingameBg = Clip("ingame music");
			s.coinClip = Clip("coin"); s.winningSound = Clip("win"); s.LossingSound = Clip("loss"); s.cashCollect = Clip("cash");
			s.audioMainMenu = Add<AudioSource>(Obj("MenuMusic", sound), a => a.clip = s.mainMenuBg);
			s.audioIngame = Add<AudioSource>(Obj("IngameMusic", sound), a => a.clip = s.ingameBg);
			s.audioOthers = Add<AudioSource>(Obj("OtherSounds", sound), a => a.clip = Clip("counter"));
			s.signal = new[] { Clip("signal") };
			s.voiceList = new[] { Clip("voice 1"), Clip("voice 2"), Clip("voice 3") };
			s.AnimVoicesList = new[] { Clip("intro voice 1"), Clip("intro voice 2"), Clip("intro voice 3") };
			s.AnimBGMusic = Clip("intro music");
		});
		Add<Fading>(sound, f => f.fadeOutTexture = Tex("fade"));

		var im = Obj("IntegrationManager");
		im.tag = "Admob";
		var imCanvas = Obj("IntegrationCanvas", im);
		Add<IntegrationManager>(im, m =>
		{
			m.NeedPopup = true;
			m.CanvasObj = imCanvas;
			m.PopUpObj = popUp;
			// One Google entry with placeholder ad IDs.
			m.Settings = new[] { new IntegrationManager.myPlatform { PlatformType = IntegrationManager.myPlatform.typeOfPlatform.Google, AdmobBannerID = "banner-id", AdmobInterstetialID = "interstitial-id", AdmobRewardedVideoID = "rewarded-id" } };
			m.UnityAds_AndroidID = "unity-game-id";
			m.UnityAds_zoneID = "rewardedVideo";
			m.inappsManager = new IntegrationManager.InAppsManager
			{
				Consumable = new[] { "cp_1", "cp_2", "cp_3" }.Select(id => new IntegrationManager.Consumable { BundleID = id }).ToArray(),
				NonConsumable = new[] { new IntegrationManager.NonConsumable { BundleID = "remove_ads", PlayerPrefs = "RemoveAdsStatus" } },
			};
			// 82800 seconds is 23 hours and 86400 seconds is 24 hours.
			m.notificationmanager = new[]
			{
				new IntegrationManager.NotificationManager { Description = "Your free spin is ready!", Seconds = 82800 },
				new IntegrationManager.NotificationManager { Description = "The suspects are on the run again!", Seconds = 86400 },
			};
			m.HeyzappID = "heyzap-id";
			m.AnalyticsID = "analytics-id";
			m.Description = "Chase the suspects with me!";
			m.ShareTexture = new Texture2D(512, 256) { name = "share" };
			m.hasServices = true;
			m.defaultIcon = Tex("default icon");
			m.PlayerIcon = Add<Image>(Obj("ProfileIcon", imCanvas));
			m.PlayerName = Label("ProfileName", imCanvas);
			m.PlayerID = Label("ProfileId", imCanvas);
			m.PlayerScore = Label("ProfileScore", imCanvas);
			m.PlayerRegisteredID = Label("ProfileStatus", imCanvas);
		});

		var store = Add<StoreManager>(Obj("StoreManager"));
		Add<DailySpinManager>(Obj("DailySpinManager"));
		var cam = Obj("MenuCamera");
		var canvas = Obj("Canvas");
		var handler = Add<UIHandler>(canvas);

		// Only ExitBtn starts active. The other back buttons are shown by the screens and are
		// handed to UIHandler further down.
		var exitBtn = Btn("ExitBtn", canvas).gameObject;
		var backBtn = Btn("BackBtn", canvas, false).gameObject;
		var backVehicleBtn = Btn("BackVehicleBtn", canvas, false).gameObject;
		var backMissileBtn = Btn("BackMissileBtn", canvas, false).gameObject;
		var backSpin = Btn("BackSpinBtn", canvas, false).gameObject;
		var storeBackBtn = Btn("StoreBackBtn", canvas, false).gameObject;

		var storePanel = Obj("Store", canvas, false);
		Add<InAppScreenUI>(storePanel, s => { s.backBtn = storeBackBtn; s.cam = cam; });
		// One buy button for each of the three consumable IDs and the remove_ads ID set on
		// IntegrationManager above.
		foreach (var id in new[] { "cp_1", "cp_2", "cp_3", "remove_ads" }) Btn("Buy " + id, storePanel);

		var topBar = Obj("TopBar", canvas);
		// TopBarUI gets the same store panel, back button and camera as InAppScreenUI, so the
		// object the top bar opens is the one the store's back button closes.
		Add<TopBarUI>(topBar, t => { t.cash_lbl = Label("Cash", topBar); t.storeUI = storePanel; t.storeBackBtn = storeBackBtn; t.cam = cam; });
		Btn("StoreBtn", topBar);

		var quit = Obj("QuitDialog", canvas, false);
		Add<QuitUIController>(quit);
		foreach (var b in new[] { "YesBtn", "NoBtn", "Game1Btn", "Game2Btn", "Game3Btn" }) Btn(b, quit);
		var settings = Obj("Settings", canvas, false);
		Add<SettingsUI>(settings, u =>
		{
			// Each label is a child of its button, and SettingsUI writes the ON or OFF state into
			// it.
			u.music_lbl = Label("MusicLabel", Btn("MusicBtn", settings).gameObject);
			u.sound_lbl = Label("SoundLabel", Btn("SoundBtn", settings).gameObject);
		});
		Btn("CloseBtn", settings);

		var spin = Obj("Spin", canvas, false);
		var wheel = Obj("Wheel", spin);
		// The wheel component sits on Wheel, but the disc it turns is the WheelDisc child.
		var bonus = Add<DailyBonusController>(wheel, w =>
		{
			w.wheel = Obj("WheelDisc", wheel).transform;
			// The eight chances add up to 100. Item i gets ID i+1 and angle 45*i, so the last item
			// has ID 8, angle 315 and a 30 percent chance. Its spin ends at -(360*5+315) = -2115
			// degrees. ID and Angle travel with each item, so sorting BonusItems does not break
			// the pairing.
			float[] chances = { 10, 5, 20, 15, 5, 5, 10, 30 };
			w.BonusItems = chances.Select((c, i) => new BonusItem { ID = i + 1, ProbabilityPercent = c, Angle = 45 * i }).ToArray();
		});
		// The timer panel is created before the setter so both the panel and its three labels can
		// be assigned.
		var timer = Obj("TimerPanel", spin);
		Add<DailySpinUIController>(spin, s =>
		{
			s.refBonus = bonus;
			// The reward and claim panels start hidden, while the buy and free-spin panels start
			// shown.
			s.rewardPanel = Obj("RewardPanel", spin, false);
			s.rewardText = Label("RewardTitle", s.rewardPanel, "Congratulations");
			s.rewardText2 = Label("RewardText", s.rewardPanel);
			s.ClaimPanel = Obj("ClaimPanel", spin, false);
			s.RemaingingSpins = Label("RemainingSpins", spin);
			s.BuyPanel = Obj("BuyPanel", spin);
			s.FreeSpinPanel = Obj("FreeSpinPanel", spin);
			s.playBtn = Btn("SpinPlayBtn", s.FreeSpinPanel);
			s.buyspinBtn = Btn("BuySpinBtn", s.BuyPanel);
			s.TimerPanel = timer;
			s.HR = Label("Hours", timer);
			s.Min = Label("Minutes", timer);
			s.Sec = Label("Seconds", timer);
			s.backSpin = backSpin;
			s.popUp = popUp;
			s.popUpParent = canvas;
		});

		var mainMenu = Obj("MainMenu", canvas);
		Add<MainMenuUiController>(mainMenu, m =>
		{
			m.ExitUI = quit; m.SettingsUI = settings; m.StoreUI = storePanel; m.popUp = popUp; m.SpinUI = spin;
			// The free-cash dialog is a second pop-up prefab of its own, with action "FreeCashOk".
			m.freeCashUI = PopUpPrefab("FreeCashPopUp", "FreeCashOk", "FREE CASH", "Collect 100 free cash", "OK");
			m.exitBtn = exitBtn; m.backBtn = backBtn;
		});
		foreach (var b in new[] { "PlayBtn", "SpinBtn", "SettingsBtn", "FreeCashBtn" }) Btn(b, mainMenu);

		var missions = Obj("MissionSelection", canvas, false);
		Add<MissionSelectionUIController>(missions, m =>
		{
			// Missions are numbered 1 to 3 here, and totalMissions is 3 to match.
			m.mission_Img = Enumerable.Range(1, 3).Select(i => Obj("Mission" + i, missions)).ToArray();
			m.missionLock_Img = Enumerable.Range(1, 3).Select(i => Obj("Mission" + i + "Lock", missions)).ToArray();
			m.clickClip = Clip("click");
			m.totalLevel_txt = Label("LevelNumber", missions);
			m.Msg = Label("MissionMsg", missions);
			m.totalMissions = 3;
			m.NoOfTargetToKill = EnemiesInEachLevel;
			// Ten levels match the ten rows of Waves and the cap of 10 in
			// GameController.SetUnlockLevels.
			m.TotalNoOfLevel = 10;
			m.nextBtn = Btn("NextBtn", missions).gameObject;
			m.lockBtn = Btn("LockBtn", missions, false).gameObject;
		});

		var vehicles = Obj("VehicleSelection", canvas, false);
		Add<VehicleSelection>(vehicles, v =>
		{
			// Five vehicle images numbered 0 to 4, the same count as the PoliceCar prefabs and the
			// vehicle textures in GamePlay.
			v.vehicle_Img = Enumerable.Range(0, 5).Select(i => Obj("Vehicle" + i, vehicles)).ToArray();
			v.vehicleLock_Img = Enumerable.Range(0, 5).Select(i => Obj("Vehicle" + i + "Lock", vehicles)).ToArray();
			v.popUp = popUp;
			v.parent = canvas;
		});

		var missiles = Obj("MissileScreen", canvas, false);
		var loading = Obj("Loading", missiles, false);
		Add<MissileScreenUI>(missiles, m =>
		{
			m.loadingUI = loading;
			// The loading bar starts empty, at size 0.
			m.progressSlider = Add<Scrollbar>(Obj("Progress", loading), s => s.size = 0);
			m.popUp = popUp;
			m.parent = canvas;
			m.missilePackList = new[] { 2000, 5000, 9000 };
		});
		foreach (var b in new[] { "MissilePack1Btn", "MissilePack2Btn", "MissilePack3Btn", "MissilePlayBtn" }) Btn(b, missiles);

		// UIHandler is filled only after every panel and back button it refers to exists.
		handler.mainMenuPanel = mainMenu;
		handler.missionSelectionPanel = missions;
		handler.vehicleSelectionPanel = vehicles;
		handler.missileScreenUI = missiles;
		handler.backSpin = backSpin;
		handler.backExitBtn = exitBtn;
		handler.backMissionSelectionBtn = backBtn;
		handler.backVehicleScreenBtn = backVehicleBtn;
		handler.backMissileScreenBtn = backMissileBtn;

		var daily = Obj("DailyBonus", canvas, false);
		Add<DailyBonusUiController>(daily, d =>
		{
			// Seven day rewards in order, from 100 to 1000. Each day button carries a hidden
			// Collected marker and an Amount label.
			d.RewardAmount = new[] { 100, 200, 300, 400, 500, 750, 1000 }.ToList();
			d.RewardImages = Enumerable.Range(1, 7).Select(i =>
			{
				var b = Btn("Day" + i, daily);
				Obj("Collected", b.gameObject, false);
				Label("Amount", b.gameObject);
				return b;
			}).ToList();
			d.CoinsEffect = coinsEffect;
			d.CoinSound = Clip("coin");
		});
		// The checker is a separate root object that holds the inactive daily-bonus panel.
		Add<CheckDailyBonuns>(Obj("DailyBonusChecker"), c => c.DailyBonus = daily);

		var board = Obj("LeaderBoard", canvas);
		Add<LeaderBoardManager>(board, l =>
		{
			l.hasServices = true;
			l.defaultIcon = Tex("default icon");
			l.PlayerIcon = Add<Image>(Obj("BoardPlayerIcon", board));
			l.PlayerName = Label("BoardPlayerName", board);
		});
		Add<WWWFormScore>(Obj("WWWFormScore"));

		var levels = Obj("LevelSelect", canvas, false);
		Add<LevelUIController>(levels, l =>
		{
			// stagesArray holds the "Lock" child of each of the ten Stage buttons, not the
			// buttons. All ten share one name, so Program.Find("Lock") returns only the first
			// active match.
			l.stagesArray = Enumerable.Range(1, 10).Select(i => Obj("Lock", Btn("Stage" + i, levels).gameObject)).ToArray();
			l.loadingPanel = Obj("LevelLoading", levels, false);
			l.StoreUI = storePanel;
		});

		var slides = Obj("Slideshow", canvas);
		Add<SpriteChanger>(slides, s =>
		{
			s.myImage = Add<Image>(slides);
			// Three 1x1 sprites, each centred on its pivot at 100 pixels per unit, made from blank
			// textures.
			s.mysprites = Enumerable.Range(1, 3).Select(i => Sprite.Create(Tex("slide " + i), new Rect(0, 0, 1, 1), new Vector2(0.5f, 0.5f), 100)).ToArray();
		});
	}

	/// <summary>
	/// The level is built in dependency order: camera, light and waypoints first, then the prefabs,
	/// cars, controller, HUD and intro that refer to them.
	/// </summary>
	public static void GamePlay()
	{
		var cam = Obj("MainCamera");
		var follow = Add<SmoothFollow>(cam);
		var light = Add<Light>(Obj("Directional Light"));
		var wps = Obj("Waypoints");
		var container = Add<RCCAIWaypointsContainer>(wps);
		// Every waypoint is added before any is placed. The second loop spaces them 60 apart along
		// z (0, 60, ... 420) under a root at the origin.
		for (int i = 0; i < 8; i++) container.waypoints.Add(Obj("Waypoint" + i, wps).transform);
		for (int i = 0; i < 8; i++) container.waypoints[i].localPosition = new Vector3(0, 0, 60 * i);

		// The grenade has a solid collider and a rigidbody. The mine's collider is a trigger. On
		// the cash pack, the trigger and MoneyPack sit on the MoneyStack child, not on the root.
		var grenade = Host.Prefab("Grenade");
		Add<Grenade>(grenade, g => g.explosionObj = Explosion(grenade));
		Add<BoxCollider>(grenade);
		Add<Rigidbody>(grenade);
		var mine = Host.Prefab("Mine");
		Add<Mine>(mine, m => m.explosionObj = Explosion(mine));
		Add<BoxCollider>(mine).isTrigger = true;
		Add<Rigidbody>(mine);
		var cash = Host.Prefab("CashPack");
		var stack = Obj("MoneyStack", cash);
		Add<MoneyPack>(stack);
		Add<BoxCollider>(stack).isTrigger = true;

		var enemy = Host.Prefab("EnemyCar");
		Add<BoxCollider>(enemy);
		Add<Rigidbody>(enemy);
		var body = Obj("Body", enemy);
		Add<BoxCollider>(body);
		Add<MeshRenderer>(body).sharedMaterials = new[] { new Material("car body") };
		var driver = Obj("Driver", enemy);
		var panel = Obj("EnemyPanel", enemy);
		var bar = Obj("HealthBar", panel);
		// The health bar is given the main camera as its target.
		Add<FollowSlider>(bar, f => f.target = cam.transform);
		var model = Obj("Model", enemy);
		Add<SkinnedMeshRenderer>(model).sharedMaterials = new[] { new Material("skin"), new Material("clothes"), new Material("face") };
		var ec = Add<EnemyController>(enemy, e =>
		{
			e.enemyAnimator = Add<Animator>(driver);
			e.Enemy = driver;
			e.enemyHandPos = Obj("Hand", driver);
			e.rifle = Obj("Rifle", driver, false);
			e.rocket = Obj("Rocket", driver, false);
			// Both enemy launchers aim at the "Player" tag with range 80. They differ only in
			// damage, 10 for the gun and 20 for the missile launcher.
			e.weaponLauncher = new[]
			{
				Add<WeaponLauncher>(Obj("Gun", driver), w => { w.TargetTag = "Player"; w.Range = 80; w.Damage = 10; }),
				Add<WeaponLauncher>(Obj("MissileLauncher", driver), w => { w.TargetTag = "Player"; w.Range = 80; w.Damage = 20; }),
			};
			e.healthSlider = Add<Image>(Obj("Fill", bar));
			e.enemyCollider = body;
			e.enemyPanel = panel;
			e.minePrefab = mine;
			e.grenadePrefab = grenade;
			e.vehicleTextures = Enumerable.Range(0, 5).Select(i => (Texture)Tex("vehicle " + i)).ToArray();
			e.enemyTextures = new Texture[] { Tex("suspect 1"), Tex("suspect 2") };
			e.enemyModel = model;
		});
		// Destroyer is added after the EnemyController exists, so its enemyControlller field can
		// point back at it. It starts disabled, and its return value becomes ec.destroyer.
		ec.destroyer = Add<Destroyer>(enemy, d =>
		{
			d.enabled = false;
			d.Obj = new[] { Obj("WheelFront", enemy), Obj("WheelBack", enemy) };
			d.explosionObj = Explosion(enemy);
			d.rccCarControllerV2 = Add<RCCCarControllerV2>(enemy);
			d.enemyControlller = ec;
			d.mapMarker = Add<MapMarker>(enemy);
			d.rccCharacterController = Add<RCCCharacterController>(enemy);
			d.anim = Add<Animator>(enemy);
			d.rccAICarController = Add<RCCAICarController>(enemy);
			d.rccCameraConfig = Add<RCCCarCameraConfig>(enemy);
			d.cashPrefab = cash;
		});

		// Five police cars, PoliceCar0 to PoliceCar4, each tagged "Player". Each has one launcher
		// aiming at "Enemy" with range 150 and damage 25.
		var players = Enumerable.Range(0, 5).Select(i =>
		{
			var p = Host.Prefab("PoliceCar" + i);
			p.tag = "Player";
			Add<BoxCollider>(p);
			Add<Rigidbody>(p);
			Add<PlayerController>(p, c =>
			{
				c.weaponLauncher = new[] { Add<WeaponLauncher>(Obj("PlayerLauncher", p), w => { w.TargetTag = "Enemy"; w.Range = 150; w.Damage = 25; }) };
				c.rccCarController = Add<RCCCarControllerV2>(p);
				c.rccCarCameraConfig = Add<RCCCarCameraConfig>(p);
				c.weaponController = Add<WeaponController>(p);
			});
			return p;
		}).ToArray();

		Add<GameSceneController>(Obj("GameSceneController"), g =>
		{
			g.TotalNoOfEnemiesInEachLevel = EnemiesInEachLevel;
			// Each level gets 10 more seconds than the one before: level 1 has 120 and level 10
			// has 210. UIManager.Start reads this through GetTotalTimeTokill to set its countdown.
			g.TotalTimeToCompleteLevel = Enumerable.Range(0, 10).Select(i => 120 + 10 * i).ToArray();
			g.rccWayPointContainer = container;
			g.EnemyPrefab = enemy;
			// Built from the same Waves rows as the totals, so the per-kind counts always add up
			// to the level total. Level 3 {1,2,0,1,0} gives A 1, B 2, D 1, which is 4.
			g.MP = Waves.Select(w => new GameSceneController.MissionProgression { A = w[0], B = w[1], C = w[2], D = w[3], E = w[4] }).ToArray();
			g.skyboxList = new[] { new Material("day sky"), new Material("dusk sky"), new Material("night sky") };
			g.directionalLight = light;
			g.lightList = new[] { new Color32(255, 244, 214, 255), new Color32(255, 170, 110, 255), new Color32(90, 110, 170, 255) };
			// Three start points for the three missions: waypoints 0, 1 and 2, at z 0, 60 and 120.
			g.MissionWisePlayerPosition = new[] { container.waypoints[0], container.waypoints[1], container.waypoints[2] };
			g.MissionWiseEnemyPosition = new[] { 2, 3, 4 };
			g.pathManager = Add<PathManager>(Obj("Path"));
			g.PlayerList = players;
		});

		var hud = Obj("HUD");
		// The play buttons start hidden, and the intro's AnimationController is handed this panel.
		var gamePlayPanel = Obj("GamePlayPanel", hud, false);
		foreach (var b in new[] { "PauseBtn", "ResetBtn", "FireBtn" }) Btn(b, gamePlayPanel);
		var complete = Obj("LevelComplete", hud, false);
		Add<AudioSource>(complete);
		Add<LevelCompleteUI>(complete, l =>
		{
			l.coin_lbl = Label("CompleteCash", complete, "0");
			l.timer_lbl = Label("TimeBonus", complete, "0");
			l.total_lbl = Label("Total", complete, "0");
			l.ref_loading = Obj("CompleteLoading", complete, false);
			l.btnPanel = Obj("CompleteButtons", complete, false);
			Btn("NextLevelBtn", l.btnPanel);
			Btn("CompleteHomeBtn", l.btnPanel);
		});
		var over = Obj("GameOver", hud, false);
		Add<AudioSource>(over);
		Add<GameOverUI>(over, g => g.ref_loading = Obj("GameOverLoading", over, false));
		Btn("GameOverHomeBtn", over);
		var pause = Obj("Pause", hud, false);
		Add<PauseUI>(pause);
		Btn("ResumeBtn", pause);
		Btn("PauseHomeBtn", pause);
		// UIManager is added last in the HUD, once the end, pause and label objects it points at
		// exist.
		Add<UIManager>(hud, u =>
		{
			u.playerHealthSlider = Add<Scrollbar>(Obj("PlayerHealth", hud));
			u.timer_lbl = Label("Timer", hud);
			u.targetStatus_lbl = Label("Targets", hud);
			u.cash_lbl = Label("LevelCash", hud);
			// The ending message and coin effect start hidden. UIManager.EndingMsg shows the
			// message, and CoinParticle turns the effect off and on again.
			u.endingMsg_lbl = Label("EndingMsg", hud, "", false);
			u.coinParticle = Obj("CoinEffect", hud, false);
			u.levelCompleteUI = complete;
			u.gameOverUI = over;
			u.pauseUI = pause;
		});

		var fader = Add<ScreenFaderSB>(Obj("ScreenFader"));
		// Three intro cameras start inactive. The first gets the Animator, and the third rotates
		// around its own transform.
		var cams = Enumerable.Range(1, 3).Select(i => Obj("IntroCam" + i, null, false)).ToArray();
		Add<CamRotation>(cams[2], c => c.center = cams[2].transform);
		Add<AnimationController>(Obj("Intro"), a =>
		{
			a.smoothFollow = follow;
			a.camAnimator = Add<Animator>(cams[0]);
			a.policeChaseCar = Add<hoMove>(Obj("IntroPoliceCar"), h => h.speed = 40);
			a.AICar = Add<hoMove>(Obj("IntroSuspectCar"));
			a.screenFader = fader;
			a.CamList = cams;
			a.GamePlay_Panel = gamePlayPanel;
		});

		var station = Obj("PoliceStation");
		// The station's trigger sits at z 400, between waypoint 6 (z 360) and waypoint 7 (z 420).
		station.transform.position = new Vector3(0, 0, 400);
		Add<BoxCollider>(station).isTrigger = true;
		Add<PoliceStation>(station, s => s.policeCar = Add<hoMove>(Obj("StationPoliceCar"), h => h.speed = 30));
		var reset = Obj("ResetPoint");
		// The reset trigger sits at z 90, between waypoint 1 and waypoint 2, turned 90 degrees on
		// y, and is found by its "ResetPlayerPos" tag.
		reset.tag = "ResetPlayerPos";
		reset.transform.position = new Vector3(0, 0, 90);
		reset.transform.localEulerAngles = new Vector3(0, 90, 0);
		Add<BoxCollider>(reset).isTrigger = true;
		var ring = Obj("Ring");
		Add<MeshRenderer>(ring).sharedMaterials = new[] { new Material("ring") };
		Add<CircleRings>(ring);
		Add<BoxCollider>(ring).isTrigger = true;
		var heli = Obj("Heli");
		heli.transform.localEulerAngles = new Vector3(10, 45, 5);
		Add<Heli>(heli);
	}
}

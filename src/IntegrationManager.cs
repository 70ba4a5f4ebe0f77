using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Serialization;
using System.IO;

using UnityEngine.UI;
using UnityEngine.Advertisements;

using SA.Analytics.Google;
using Heyzap;
using ChartboostSDK;


public class IntegrationManager : MonoBehaviour
{
	[System.Serializable]
	public class myPlatform
	{
		#region Platform
		public enum typeOfPlatform{
			Google,
			Windows,
			IOS
		}
		public typeOfPlatform PlatformType;
		#endregion
		
		#region VariablesDefination
		[Space(10)]
		[Tooltip("Please enter the Banner ads ID ~AldeVia")]
		public string AdmobBannerID = string.Empty;
		[Space(10)]
		[Tooltip("Please enter the Admob interstitial ads ID ~AldeVia")]
		public string AdmobInterstetialID = string.Empty;
		[Space(10)]
		[Tooltip("Please enter the Admob rewarded video ads ID ~AldeVia")]
		public string AdmobRewardedVideoID = string.Empty;
		#endregion
		
		#region Getter Setters
		public string getBannerID()
		{
			return AdmobBannerID;
		}
		public string getInterstitialID()
		{
			return AdmobInterstetialID;
		}
		public string getRewardedID()
		{
			return AdmobRewardedVideoID;
		}
		#endregion
	}
	
	[System.Serializable]
	public class InAppsManager
	{
		public Consumable[] Consumable;
		public NonConsumable[] NonConsumable;
	}
	
	[System.Serializable]
	public class Consumable
	{
		public string BundleID;
		public int Cash;
		public int Coins;
	}
	
	[System.Serializable]
	public class NonConsumable
	{
		public string BundleID;
		public string PlayerPrefs;
	}
	
	[System.Serializable]
	public class NotificationManager
	{
		public string Description;
		
		public int Seconds;
		public bool isRewarded;
		public enum rType {Cash,Gold,Coins}
		public rType TypeOfReward;
		
		public int ValueRewards;
	}
	
	private StoreManager ref_store_manger;
	public bool NeedPopup;
	public GameObject CanvasObj;
	public GameObject PopUpObj;
	
	[Header("	***Google Ads Settings***")]
	public myPlatform[] Settings;
	private int banner;
	
	[Tooltip("Please enter the Unity ID according to your plateform ~AldeVia")]
	public string UnityAds_AndroidID = string.Empty;
	public string UnityAds_iOSID = string.Empty;
	[Header("	***Unity Ads Settings***")]
	[Space(10)]
	public bool UnityTestAds;
	public string UnityAds_zoneID = string.Empty;
	private int _value;
	private string _reward;
	
	
	[Header("	***In-App Purchases Settings***")]
	[Space(10)]
	public bool TestInAppPurchases;
	[Tooltip("Please setup the products details for purchases ~AldeVia")]
	public InAppsManager inappsManager;
	
	[Header("	***Local Notifications Settings***")]
	[Space(10)]
	[Tooltip("Please create the notification that you want to be in your game.Also it has settings fo rewards after this notification ~AldeVia")]
	public NotificationManager[] notificationmanager;
	
	[Header("	***Heyzapp Ads Settings***")]
	[Space(10)]
	[TextArea]
	public string HeyzappID = string.Empty;
	
	[Header("	***Google Analytics Settings***")]
	[Space(10)]
	[Tooltip("Please enter the Google Analytics Tracking ID ~AldeVia")]
	public string AnalyticsID = string.Empty;
	
	[Header("	***Social Sharing Settings***")]
	[Space(10)]
	public bool CanShare = true;
	[TextArea]
	public string Description;
	public Texture2D ShareTexture;
	
	public typeOfSharing ShareType;		
	public enum typeOfSharing
	{
		Native_Text,
		Native_ScreenShot,
		Facebook_Text,
		Facebook_ScreenShot,
		Facebook_Texture,
		WhatsApp,
		Twitter_text,
		Twitter_ScreenShot
	}
	string msg = string.Empty;
	
	[Header("	***Google Play Services***")]
	[Space(10)]
	public bool hasServices;
	public bool isAvatarLoaded;
	public Texture2D defaultIcon;
	
	public Image PlayerIcon;
	public Text PlayerName;
	public Text PlayerID;
	public Text PlayerScore;
	public Text PlayerRegisteredID;
	
	[Tooltip("Please Enter name of leaderboards and Achievement ids ~AldeVia")]
	public string LeaderBoard = "leaderboard_high_score";
	private int hiScore = 100;

	protected static IntegrationManager _instance = null;	
	public static IntegrationManager Instance
	{
		get {
			if(_instance == null)
			{
				_instance = FindObjectOfType(typeof(IntegrationManager)) as IntegrationManager;  
			}
			return _instance;
		}
	}
	
		

	public void StartAdmob()
	{
		if(PlayerPrefs.GetInt("RemoveAdsStatus") == 1)
		{
			return;
		}
		
		for(int i = 0; i < Settings.Length; i++)
		{
			if(Settings[i].PlatformType == IntegrationManager.myPlatform.typeOfPlatform.Google)
			{
				GoogleMobileAdSettings.Instance.Android_BannersUnitId = Settings[i].getBannerID();
				GoogleMobileAdSettings.Instance.Android_InterstisialsUnitId = Settings[i].getInterstitialID();
				GoogleMobileAdSettings.Instance.Android_RewardedVideoAdUnitId = Settings[i].getRewardedID();
			}else if(Settings[i].PlatformType == IntegrationManager.myPlatform.typeOfPlatform.IOS)
			{
				GoogleMobileAdSettings.Instance.IOS_BannersUnitId = Settings[i].getBannerID();
				GoogleMobileAdSettings.Instance.IOS_InterstisialsUnitId = Settings[i].getInterstitialID();
				GoogleMobileAdSettings.Instance.IOS_RewardedVideoAdUnitId = Settings[i].getRewardedID();
			}else if(Settings[i].PlatformType == IntegrationManager.myPlatform.typeOfPlatform.Windows)
			{
				GoogleMobileAdSettings.Instance.WP8_BannersUnitId = Settings[i].getBannerID();
				GoogleMobileAdSettings.Instance.WP8_InterstisialsUnitId = Settings[i].getInterstitialID();
				GoogleMobileAdSettings.Instance.WP8_RewardedVideoAdUnitId = Settings[i].getRewardedID();
			}
		}
		UM_AdManager.ResetActions();
		UM_AdManager.Init ();
		UM_AdManager.StartInterstitialAd();
		UM_AdManager.LoadInterstitialAd();
		banner = UM_AdManager.CreateAdBanner(TextAnchor.LowerCenter, GADBannerSize.SMART_BANNER);
	}
	
	public void ShowBanner()
	{
		if(PlayerPrefs.GetInt("RemoveAdsStatus") == 0 && banner != 0 )
		{
			UM_AdManager.ShowBanner(banner);
		}
	}
	
	public void HideBanner()
	{
		UM_AdManager.HideBanner(banner);
	}
	
	
	
	public void ShowAdmobInterstetials()
	{
		if(PlayerPrefs.GetInt("RemoveAdsStatus") == 0 )
		{
			UM_AdManager.ShowInterstitialAd();
			UM_AdManager.LoadInterstitialAd();
		}
	}
	
	public void ShowAdmobRewardedVideo()
	{

	}
	
	void Start () {
		ref_store_manger = GameObject.FindObjectOfType<StoreManager>();
		StartAdmob();
		StartUnityAds();
		StartHeyzApp();
		
		StartGoogleAnalytics();
		LoadLaunchNotification();
		
		UM_InAppPurchaseManager.Client.Connect();
		UM_InAppPurchaseManager.Client.OnServiceConnected += OnConnectFinished;

		Chartboost.didInitialize += didInitialize;
		Chartboost.didFailToLoadRewardedVideo += didFailToLoadRewardedVideo;
		Chartboost.didDismissRewardedVideo += didDismissRewardedVideo;
		Chartboost.didCloseRewardedVideo += didCloseRewardedVideo;
		Chartboost.didClickRewardedVideo += didClickRewardedVideo;
		Chartboost.didCacheRewardedVideo += didCacheRewardedVideo;
		Chartboost.shouldDisplayRewardedVideo += shouldDisplayRewardedVideo;
		Chartboost.didCompleteRewardedVideo += didCompleteRewardedVideo;

		if(hasServices == true)
		{
			UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
			UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;
			
			if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.STATE_CONNECTED) {
				OnPlayerConnected();
			} else {
				UM_GameServiceManager.Instance.Connect ();
			}

			}
	}

	void didInitialize(bool status) { AddLog(string.Format("didInitialize: {0}", status)); }

	public void ShowChartBoost_Interstitial ()
	{
		Chartboost.cacheInterstitial(CBLocation.Default);
		Chartboost.showInterstitial (CBLocation.Default);
	}

	public void ShowChartBoost_RewardedVideo()
	{
		Chartboost.cacheInterstitial (CBLocation.Default);
		Chartboost.showRewardedVideo (CBLocation.Default);
	}

	public void ShowMoreGames()
	{
		Chartboost.showMoreApps (CBLocation.Default);
	}

	void didFailToLoadRewardedVideo(CBLocation location, CBImpressionError error) { AddLog(string.Format("didFailToLoadRewardedVideo: {0} at location {1}", error, location)); }
	void didDismissRewardedVideo(CBLocation location) { AddLog("didDismissRewardedVideo: " + location); }
	void didCloseRewardedVideo(CBLocation location) { AddLog("didCloseRewardedVideo: " + location); }
	void didClickRewardedVideo(CBLocation location) { AddLog("didClickRewardedVideo: " + location); }
	
	void didCacheRewardedVideo(CBLocation location) { AddLog("didCacheRewardedVideo: " + location); }
	bool showRewardedVideo = true;
	bool shouldDisplayRewardedVideo(CBLocation location)
	{
		AddLog("shouldDisplayRewardedVideo @" + location + " : " + showRewardedVideo);
		return showRewardedVideo;
	}
	void didCompleteRewardedVideo(CBLocation location, int reward) { AddLog(string.Format("didCompleteRewardedVideo: reward {0} at location {1}", reward, location)); }
	
	void didDisplayRewardedVideo(CBLocation location) { AddLog("didDisplayRewardedVideo: " + location); }

	private void AddLog(string text)
	{
		Debug.Log(text);
		delegateHistory.Insert(0, text + "\n");
		var max = delegateHistory.Count;
		
		if(max > 20) { delegateHistory.RemoveRange(20, max-20); }
	}
	
	public void StartUnityAds()
	{
#if UNITY_IOS
		var id = UnityAds_iOSID;
#else
		var id = UnityAds_AndroidID;
#endif
		
		if(string.IsNullOrEmpty(id)) {
			Debug.LogError("Failed to initialize Unity Ads. Game ID is null or empty.");
			return;
		}
		
		if(!Advertisement.isSupported) {
			Debug.LogWarning("Unable to initialize Unity Ads. Platform not supported.");
			return;
		}
		
		if(Advertisement.isInitialized) {
			Debug.Log("Unity Ads is already initialized.");
		} else {
			Debug.Log(string.Format("Initialize Unity Ads using Game ID {0} with Test Mode {1}.", id, UnityTestAds ? "enabled" : "disabled"));
			
			if(UnityTestAds)
			{
				Advertisement.Initialize(id,UnityTestAds);
			}else{
				Advertisement.Initialize(id);
			}

		}
	}
	
	public void ShowUnity_SkipableVideo()
	{
		if(PlayerPrefs.GetInt("RemoveAdsStatus") == 0 )
		{
			if(Advertisement.IsReady())
				Advertisement.Show();
		}
	}
	
	public void ShowUnityAds_RewardedVideo(string typeOfReward,int valueOfReward)
	{
		if (Advertisement.IsReady(UnityAds_zoneID))
			{
				_value = valueOfReward;
				_reward = typeOfReward;
	
				var options = new ShowOptions { resultCallback = HandleShowResult };	
				Advertisement.Show(UnityAds_zoneID, options);
			} else {
			}
	}
	
	public void ShowUnityAds_RewardedVideo()
	{
		if (Advertisement.IsReady(UnityAds_zoneID))
			{
				var options = new ShowOptions { resultCallback = HandleShowResult };	
				Advertisement.Show(UnityAds_zoneID, options);
			} else {

			}
	}
	private void HandleShowResult (ShowResult result)
	{
		switch (result) {
		case ShowResult.Finished :
			Debug.Log ("Video completed. User rewarded credits.");
			
			if(NeedPopup)
			{
				GameObject popup = Instantiate<GameObject>(PopUpObj);
				popup.name = "MyPopup";
				popup.transform.SetParent(CanvasObj.transform,false);
				popup.GetComponent<PopUp>().setPopUp("Get your reward","You have completed the video, collect your reward of (Unity)","Collect","ok");

			}
			
			break;
		case ShowResult.Skipped :
			Debug.LogWarning ("Video was skipped.");
			
			if(NeedPopup)
			{
				GameObject popup = Instantiate<GameObject>(PopUpObj);
				popup.name = "MyPopup";
				popup.transform.SetParent(CanvasObj.transform,false);
				popup.GetComponent<PopUp>().setPopUp("Video Skipped","You have skipped the video, try again (Unity) ","OK","ok");
				
			}  
			
			break;
		case ShowResult.Failed :
			Debug.LogError ("Video failed to show.");
			
			if(NeedPopup)
			{
				GameObject popup = Instantiate<GameObject>(PopUpObj);
				popup.name = "MyPopup";
				popup.transform.SetParent(CanvasObj.transform,false);
				popup.GetComponent<PopUp>().setPopUp("Video Failed","Check you internet connection (Unity)","OK","ok");
				
			}  
			
			break;
		}
	}
	
	// HEYZAPP
	public void StartHeyzApp()
	{
		if(HeyzappID != string.Empty)
		{
			HeyzapAds.Start(HeyzappID, 0);
			HeyzappFetch();
		}
	}
	
	public void HeyzappFetch()
	{
		HZInterstitialAd.Fetch();
		HZIncentivizedAd.Fetch();
	}
	
	public void ShowHeyzApp_SkipableVideo_Or_Interstitial()
	{
		if(PlayerPrefs.GetInt("RemoveAdsStatus") == 0 )
		{
			if(HZInterstitialAd.IsAvailable())
			{
				HZInterstitialAd.Show();
			}else{
				HZInterstitialAd.Fetch();
			}
		}
	}
	
	public void ShowHeyzApp_RewardsVideo(string typeOfReward,int valueOfReward)
	{
		if(HZIncentivizedAd.IsAvailable()) 
		{
			
			HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) 
			{
				if (adState.Equals("incentivized_result_complete"))
				{
					if(typeOfReward.Equals("Cash"))
					{
					}else if (typeOfReward.Equals("Gold"))
					{
					} else if (typeOfReward.Equals("Coin"))
					{
					}
				}
				
				// The user did not views the ad and should not be rewarded
				if (adState.Equals("incentivized_result_incomplete"))
				{
				}
			};
			HZIncentivizedAd.SetDisplayListener(listener);
			HZIncentivizedAd.Show();
		}
		else 
		{
		}
		
		HZIncentivizedAd.Fetch();
	}
	
	public void ShowHeyzApp_RewardsVideo()
	{
		if(HZIncentivizedAd.IsAvailable()) 
		{
			
			HZIncentivizedAd.AdDisplayListener listener = delegate(string adState, string adTag) 
			{
				if (adState.Equals("incentivized_result_complete"))
				{
					if(NeedPopup)
					{
						GameObject popup = Instantiate<GameObject>(PopUpObj);
						popup.name = "MyPopup";
						popup.transform.SetParent(CanvasObj.transform,false);
						popup.GetComponent<PopUp>().setPopUp("Get your reward","You have completed the video, collect your reward of (Heyzap)","Collect","ok");
					}
				}
				
				if (adState.Equals("incentivized_result_incomplete"))
				{
					if(NeedPopup)
					{
						GameObject popup = Instantiate<GameObject>(PopUpObj);
						popup.name = "MyPopup";
						popup.transform.SetParent(CanvasObj.transform,false);
						popup.GetComponent<PopUp>().setPopUp("Video incompleted","Check you internet connection (heyzapp)","OK","ok");
					}
				}
			};
			HZIncentivizedAd.SetDisplayListener(listener);
			HZIncentivizedAd.Show();
		}
		else 
		{
			if(NeedPopup)
			{
				GameObject popup = Instantiate<GameObject>(PopUpObj);
				popup.name = "MyPopup";
				popup.transform.SetParent(CanvasObj.transform,false);
				popup.GetComponent<PopUp>().setPopUp("Video Unavailable","Check you internet connection (heyzapp)","OK","ok");
			}
		}
		
		HZIncentivizedAd.Fetch();
	}
	
	// Google Analytics
	public void StartGoogleAnalytics()
	{
		SA.Analytics.Google.Manager.SetTrackingId(AnalyticsID);
		SA.Analytics.Google.Manager.StartTracking();
	}
	
	public void UpdateAnalytics(string ScreenName)
	{
		SA.Analytics.Google.Manager.Client.SendScreenHit(ScreenName);
	}
	
	public void UpdateAnalytics(string Cat,string Act,string Label)
	{
		SA.Analytics.Google.Manager.Client.SendEventHit(Cat,Act,Label,-1,false);
	}
	
	public void UpdateAnalytics(string Cat,string Act,string Label,int value)
	{
		SA.Analytics.Google.Manager.Client.SendEventHit(Cat,Act,Label,value,false);
	}
	
	void OnConnectFinished(UM_BillingConnectionResult result) {
	
		if(result.isSuccess) {
		}else {
		}
	}
	
	void OnPurchaseFlowFinishedAction(UM_PurchaseResult result) {

		UM_InAppPurchaseManager.Client.OnPurchaseFinished -= OnPurchaseFlowFinishedAction;
    	
		if(result.isSuccess) {
			
			if(NeedPopup)
			{
				GameObject popup = Instantiate<GameObject>(PopUpObj);
				popup.name = "MyPopup";
				popup.transform.SetParent(CanvasObj.transform,false);
				
				if(result.product.id == "cp_1")
				{
					msg = "Congrats! You have purchased bundle of 10000 Cash Pack";
					ref_store_manger.addCash(10000);
				}else if(result.product.id == "cp_2")
				{
					msg = "Congrats! You have purchased bundle of 25000 Cash Pack";
					ref_store_manger.addCash(25000);
				}else if(result.product.id == "cp_3")
				{
					msg = "Congrats! You have purchased bundle of 100000 Cash Pack";
					ref_store_manger.addCash(100000);
				} else if(result.product.id == "remove_ads")
                {
                    msg = "Congrats! you have successfully removed all ads.";
                    PlayerPrefs.SetInt("RemoveAdsStatus",1);
                }
				
				TopBarUI TB = FindObjectOfType<TopBarUI>();
				TB.TotalCashUI();
				
				popup.GetComponent<PopUp>().setPopUp("Purchase success",msg,"OK","ok");
			}
		}
		else
		{
			if(NeedPopup)
			{
				GameObject popup = Instantiate<GameObject>(PopUpObj);
				popup.name = "MyPopup";
				popup.transform.SetParent(CanvasObj.transform,false);
				
				string tmpMsg = "Purchase Failed:";
				
				
				popup.GetComponent<PopUp>().setPopUp("Purchase Failed",tmpMsg,"OK","ok");
			}
		}
	}
	
	public void TestPurchase()
	{
		if(UM_InAppPurchaseManager.Client.IsConnected)
		{
			UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
			AndroidInAppPurchaseManager.Instance.Purchase ("android.test.Purchased");

		}else{
			
			if(NeedPopup)
			{
				GameObject popup = Instantiate<GameObject>(PopUpObj);
				popup.name = "MyPopup";
				popup.transform.SetParent(CanvasObj.transform,false);
				
				string tmpMsg = "Inapp manager not initiated (Inapp)";
				
				
				popup.GetComponent<PopUp>().setPopUp("Error",tmpMsg,"OK","ok");
			}
		}
	}
	
	public void Purchase_NonConsumable (string InAppID)
	{
		if(UM_InAppPurchaseManager.Client.IsConnected)
		{
            if (UM_InAppPurchaseManager.Client.IsProductPurchased(InAppID))
            {
                if (NeedPopup)
                {
                    GameObject popup = Instantiate<GameObject>(PopUpObj);
                    popup.name = "MyPopup";
                    popup.transform.SetParent(CanvasObj.transform, false);

                    string tmpMsg = "You have already purchased this product: ";


                    popup.GetComponent<PopUp>().setPopUp("Already purchased", tmpMsg, "OK", "ok");
                }
            }
            else
            {
                UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
                UM_InAppPurchaseManager.Client.Purchase(InAppID);
            }
		}else
		{
			
		}
	}
	
	public void Purchase_Consumable (string InAppID)
	{
		if(UM_InAppPurchaseManager.Client.IsConnected)
		{
			UM_InAppPurchaseManager.Client.OnPurchaseFinished += OnPurchaseFlowFinishedAction;
			UM_InAppPurchaseManager.Client.Purchase(InAppID);
		}else
		{
		}
	}
	
	
	void LocalNotifications()
	{
		AndroidNotificationBuilder[] builder = new AndroidNotificationBuilder[notificationmanager.Length];
		
		for(int i =0; i < notificationmanager.Length; i++)
		{
			builder[i] = new AndroidNotificationBuilder(i,Application.productName,notificationmanager[i].Description,notificationmanager[i].Seconds);
			builder[i].SetIconName("notification_icon_name");
			builder[i].SetSoundName("notification_sound_name");
			builder[i].SetVibration(true);
			AndroidNotificationManager.Instance.ScheduleLocalNotification(builder[i]);
		}
	}
	
	void LoadLaunchNotification () {
		AndroidNotificationManager.Instance.OnNotificationIdLoaded += OnNotificationIdLoaded;
		AndroidNotificationManager.Instance.LocadAppLaunchNotificationId();
	}
	
	public void OnApplicationPause (bool pauseStatus) 
	{
		if(pauseStatus) 
		{
			LocalNotifications();
		} 
		else 
		{
			AndroidNotificationManager.Instance.CancelAllLocalNotifications();
		}
	}
	
	void OnNotificationIdLoaded (int notificationid) 
	{
		if(NeedPopup)
		{
			GameObject popup = Instantiate<GameObject>(PopUpObj);
				popup.name = "MyPopup";
				popup.transform.SetParent(CanvasObj.transform,false);
				
				string tmpMsg = "App was laucnhed with notification id: " + notificationid + " (Local Notifications)";
				popup.GetComponent<PopUp>().setPopUp("Notification",tmpMsg,"OK","Notification");
		}
		
	}
	
	//Social Sharing
	
	public void Share ()
	{
		if(this.CanShare == true)
		{
			if(ShareType == typeOfSharing.Facebook_Text)
			{
				UM_ShareUtility.FacebookShare(Description);
			}else if(ShareType == typeOfSharing.Facebook_ScreenShot)
			{
				StartCoroutine(PostFBScreenshot());
			}else if(ShareType == typeOfSharing.Facebook_Texture)
			{
				UM_ShareUtility.FacebookShare(Description,ShareTexture);
			}else if(ShareType == typeOfSharing.Native_Text)
			{
				UM_ShareUtility.ShareMedia(Application.productName,Description);
			}else if(ShareType == typeOfSharing.Native_ScreenShot)
			{
				StartCoroutine(PostScreenshot());
			}else if(ShareType == typeOfSharing.Twitter_text)
			{
				UM_ShareUtility.TwitterShare(Description);
			}else if(ShareType == typeOfSharing.Twitter_ScreenShot)
			{
				StartCoroutine(PostTwitterScreenshot());
			}else if(ShareType == typeOfSharing.WhatsApp)
			{
				UM_ShareUtility.WhatsappShare(Description,ShareTexture);
			}
		}
	}
	
	public void Share_Facebook_Text ()
	{
		UM_ShareUtility.FacebookShare(Description);
	}
	
	public void Share_Facebook_ScreenShot ()
	{
		StartCoroutine(PostFBScreenshot());
	}
	
	public void Share_Facebook_Texture ()
	{
		UM_ShareUtility.FacebookShare(Description,ShareTexture);
	}
	
	public void Share_Native_Text ()
	{
		UM_ShareUtility.ShareMedia(Application.productName,Description);
	}
	
	public void Share_Native_ScreenShot ()
	{
		StartCoroutine(PostScreenshot());
	}
	
	public void Share_Twitter_text ()
	{
		UM_ShareUtility.TwitterShare(Description);
	}
	
	public void Share_Twitter_ScreenShot ()
	{
		StartCoroutine(PostTwitterScreenshot());
	}
	
	public void Share_WhatsApp_Texture ()
	{
		UM_ShareUtility.WhatsappShare(Description,ShareTexture);
	}
	
	private IEnumerator PostScreenshot() {
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		UM_ShareUtility.ShareMedia(Application.productName,Description,tex);
		Destroy(tex);
	}
	
	private IEnumerator PostTwitterScreenshot() {
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		UM_ShareUtility.TwitterShare(Description,tex);
		Destroy(tex);
	}
	
	private IEnumerator PostFBScreenshot() {
		yield return new WaitForEndOfFrame();
		
		int width = Screen.width;
		int height = Screen.height;
		Texture2D tex = new Texture2D(width, height, TextureFormat.RGB24, false);
		// Read screen contents into the texture
		tex.ReadPixels(new Rect(0, 0, width, height), 0, 0);
		tex.Apply();
		UM_ShareUtility.FacebookShare(Description,tex);
		Destroy(tex);
	}
	
	//Leaderboards and Acheivements
	private void OnPlayerConnected() {
		if(UM_GameServiceManager.Instance.Player != null) {

			this.PlayerID.text = UM_GameServiceManager.Instance.Player.PlayerId;
			this.PlayerName.text = UM_GameServiceManager.Instance.Player.Name;
		
			this.PlayerScore.text = getCurrentScoreFromLeaderBoard().ToString();
			this.PlayerRegisteredID.text = "Connected";
		}
	}
	
	private void OnPlayerDisconnected() {
		this.PlayerID.text = string.Empty;
		this.PlayerName.text = string.Empty;
		PlayerRegisteredID.text ="Disconnected";
		PlayerScore.text = string.Empty;
	}
	
	void SubmitScore()
	{
		hiScore +=50;
		UM_GameServiceManager.Instance.SubmitScore(LeaderBoard, hiScore);
	}
	
	
	long getCurrentScoreFromLeaderBoard()
	{
		return UM_GameServiceManager.Instance.GetCurrentPlayerScore(LeaderBoard, UM_TimeSpan.ALL_TIME, UM_CollectionType.PUBLIC).LongScore;
	}
	
	public void ProfileAction()
	{
		if(hasServices)
		{
			ShowLeaderBoardUI();
		}
	}
	
	public void ShowAchievementUI()
	{
		if(hasServices)
		{
		if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.STATE_CONNECTED)
		{
			UM_GameServiceManager.Instance.ShowAchievementsUI();
			
		}else{
			
			UM_GameServiceManager.Instance.Connect();
		}
		}
	}
	
	public void ResetAchievements()
	{
		if(hasServices)
		{
			if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.STATE_CONNECTED)
			{
				UM_GameServiceManager.Instance.ResetAchievements();
				
			}else{
				
				UM_GameServiceManager.Instance.Connect();
			}
			
		}
	}
	
	
	public void SubmitAchTest_Android (string achID)
	{
		UM_GameServiceManager.Instance.UnlockAchievement(achID);
	}
	
	public void SubmitAchievement (string ACH_ID, bool isInceamentalACH, float incValue)
	{
		if(isInceamentalACH)
		{
			UM_GameServiceManager.Instance.IncrementAchievement(ACH_ID, incValue);
		} else {
			UM_GameServiceManager.Instance.UnlockAchievement(ACH_ID);
		}
	}

	public void ShowLeaderBoardUI()
	{
		if(hasServices)
		{
			if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.STATE_CONNECTED)
			{
				SubmitScore();
				
				UM_GameServiceManager.Instance.ShowLeaderBoardUI(LeaderBoard);
			}else{
				
				UM_GameServiceManager.Instance.Connect();
			}
		}
	}
	
	private void OnScoreSubmitted(GK_LeaderboardResult result) {
		if(result.IsSucceeded) {
			GK_Score   s = result.Leaderboard.GetCurrentPlayerScore( GK_TimeSpan.ALL_TIME, GK_CollectionType.GLOBAL );
			
			IOSNativePopUpManager.showMessage("Leaderboard " + s.LongScore, "Score: " + s.LongScore + "\nRank:" + s.Rank);
		}
	}
	
	private void OnAuthFinished(SA.Common.Models.Result res) {
		if(res.IsSucceeded) {
			
			
			IOSNativePopUpManager.showMessage("Player Authed ", "ID: " + GameCenterManager.Player.Id + "\nAlias: " + GameCenterManager.Player.Alias);
			
			GameCenterManager.LoadLeaderboardInfo(LeaderBoard);
		} else 
		{
			IOSNativePopUpManager.showMessage("Game Center ", "Player authentication failed");
		}
		
	}
	
	void Update()
	{
		if(hasServices)
		{
			if(UM_GameServiceManager.Instance.ConnectionSate == UM_ConnectionState.STATE_CONNECTED)
			{
				
				
				if( UM_GameServiceManager.Instance.Player.SmallPhoto != null)
				{
					Texture2D tmpTexture = UM_GameServiceManager.Instance.Player.SmallPhoto;
					if(PlayerIcon.overrideSprite == null || PlayerIcon.overrideSprite.texture != tmpTexture)
						PlayerIcon.overrideSprite = Sprite.Create(tmpTexture,new Rect(0,0,tmpTexture.width, tmpTexture.height),new Vector2(0.5f,0.5f),100);
				}else
				{
					if(isAvatarLoaded == false)
					{
						isAvatarLoaded = true;
						UM_GameServiceManager.Instance.Player.LoadSmallPhoto();
					}
				}
				
				PlayerRegisteredID.text = "Connected";
			}
		}
		
		
	}
	
	void Awake () {
		if(!ObjCreated){
			DontDestroyOnLoad(gameObject);
			ObjCreated = true;
		}else{
			Destroy(gameObject);
		}
	}
	
	static bool ObjCreated = false;
	
	private List<string> delegateHistory = new List<string>();
}

/*
 * Connects the profile screen to the game-services plugin reached through UM_GameServiceManager:
 * player name and photo, the leaderboard and achievement screens, and score and achievement
 * submission. The show and reset actions check hasServices and the connection state; when not
 * connected they only ask the plugin to connect, so a second tap is needed once connected. Opening
 * the leaderboard submits the current total score first, and Update polls the connection each
 * frame to keep the name and icon current.
 */
using UnityEngine;
using UnityEngine.UI;


public class LeaderBoardManager : MonoBehaviour
{
	public string LeaderBoard = "leaderboard_high_score";
	/// <summary>
	/// Overwritten with the total score before every submission, so this starting 100 is never
	/// sent.
	/// </summary>
	private int hiScore = 100;//set a default high Score which can decide 
	public bool isAvatarLoaded;

	public Texture2D defaultIcon;
	public Image PlayerIcon;
	public Text PlayerName;
	public bool hasServices;//check if plugin is there

	void OnEnable()
	{
		// Handlers are added only if hasServices is set when the component is enabled.
		if (hasServices) {
			UM_GameServiceManager.OnPlayerConnected += OnPlayerConnected;
			UM_GameServiceManager.OnPlayerDisconnected += OnPlayerDisconnected;
		}
	}

	void OnPlayerConnected()
	{
		if (UM_GameServiceManager.Instance.Player != null)
		{
			PlayerName.text = UM_GameServiceManager.Instance.Player.Name;
		}
	}

	void OnPlayerDisconnected()
	{
		PlayerName.text = string.Empty;
	}

	public void Share()
	{
		IntegrationManager.Instance.Share();
	}

	void SubmitScore(){
		hiScore = Constants.GetTotalScore ();
		UM_GameServiceManager.Instance.SubmitScore(LeaderBoard, hiScore);
	}

	public void ProfileAction(){
		if (hasServices == true) {
			ShowLeaderBoardUI ();
		}
	}

	public void ShowAchievementUI(){
		if (hasServices == true) {
			UM_ConnectionState status = UM_GameServiceManager.Instance.ConnectionSate;
			if (status == UM_ConnectionState.CONNECTED) {
				UM_GameServiceManager.Instance.ShowAchievementsUI ();
			} else {
				UM_GameServiceManager.Instance.Connect ();
			}
		}
	}

	public void ResetAchievements(){
		if (hasServices == true) {
			UM_ConnectionState status = UM_GameServiceManager.Instance.ConnectionSate;
			if (status == UM_ConnectionState.CONNECTED) {
				UM_GameServiceManager.Instance.ResetAchievements();
			} else {
				UM_GameServiceManager.Instance.Connect ();
			}
		}
	}

	/// <summary>
	/// Incremental achievements advance by incValue and others unlock outright; unlike the UI
	/// actions, no hasServices or connection check runs here.
	/// </summary>
	public void SubmitAchievement(string ACH_ID, bool isInceamentalACH, float incValue){
		if(isInceamentalACH){
			UM_GameServiceManager.Instance.IncrementAchievement(ACH_ID, incValue);
		}else{
			UM_GameServiceManager.Instance.UnlockAchievement(ACH_ID);
		}
	}

	public void ShowLeaderBoardUI(){
		if (hasServices == true) {
			UM_ConnectionState status = UM_GameServiceManager.Instance.ConnectionSate;
			if (status == UM_ConnectionState.CONNECTED) {
				SubmitScore ();
				UM_GameServiceManager.Instance.ShowLeaderBoardUI (LeaderBoard);
			} else {
				UM_GameServiceManager.Instance.Connect ();
			}
		}
	}

	/// <summary>
	/// On success, shows the player's all-time friends score and rank in a native popup.
	/// </summary>
	void OnScoreSubmitted(GK_LeaderboardResult result) {
		if (result.IsSucceeded) {
			GK_Score score = result.Leaderboard.GetCurrentPlayerScore (GK_TimeSpan.ALL_TIME, GK_CollectionType.FRIENDS);
			IOSNativePopUpManager.showMessage ("Leaderboard " + score.LongScore, "Score: "+ score.LongScore + "\nRank:" + score.Rank);
		}
	}

	/// <summary>
	/// Shows the player's ID and alias and then requests this leaderboard's info; a failure only
	/// shows a message.
	/// </summary>
	void OnAuthFinished(SA.Common.Models.Result res) {
		if(res.IsSucceeded) {
			IOSNativePopUpManager.showMessage("Player Authed ", "ID: " + GameCenterManager.Player.Id + "\nAlias: " + GameCenterManager.Player.Alias);
			GameCenterManager.LoadLeaderboardInfo(LeaderBoard);
		} else {
			IOSNativePopUpManager.showMessage("Game Center ", "Player authentication failed");
		}
	}

	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		// While connected, the sprite is built from the small photo once the photo exists, and
		// again only if the photo changes.
		if (hasServices) {
			UM_ConnectionState status = UM_GameServiceManager.Instance.ConnectionSate;
			if (status == UM_ConnectionState.CONNECTED) {
				if (UM_GameServiceManager.Instance.Player.SmallPhoto != null) {
					Texture2D icon = UM_GameServiceManager.Instance.Player.SmallPhoto;
					if (PlayerIcon.overrideSprite == null || PlayerIcon.overrideSprite.texture != icon)
						PlayerIcon.overrideSprite = Sprite.Create (icon, new Rect (0, 0, icon.width, icon.height), new Vector2 (0.5f, 0.5f), 100);
				} else {
					// The flag makes the photo request run once per component; it is never reset,
					// so a load that never yields a photo is not retried.
					if (!isAvatarLoaded) {
						isAvatarLoaded = true;
						UM_GameServiceManager.Instance.Player.LoadSmallPhoto ();
					}
				}
				PlayerName.text = UM_GameServiceManager.Instance.Player.Name;
			} else {
				PlayerName.text = "Disconnected";
			}
		}
	}
}

/*
 * The level-complete screen. On start it restores the time scale, unlocks the next level or
 * mission, and works out and stores the score. Update then counts up three labels one after
 * another: cash, time reward, then total. After the total it shows the button panel. NextLevel
 * reloads the scene with the next level up to level 10; after that it unlocks a mission and
 * returns to the main menu.
 */
using UnityEngine;
using System;
using UnityEngine.UI;
public class LevelCompleteUI : BaseUI {
	public Text coin_lbl;
	public Text timer_lbl;
	public Text total_lbl;
	public GameObject ref_loading;
	UIManager uiManager;
	public GameObject btnPanel;
	bool isCashCount;
	bool isTimerCount;
	bool isTotalCount;
	float timerCount=0.0f;
	int shownCount;
	int timerReward;
	int totalVal;
	// Use this for initialization
	void Start () {
		Singleton<GameController>.Instance.cameFromLevelCompleted = 1;
		Time.timeScale = 1.0f;
		// Unlocking happens as soon as this screen appears, before the player presses anything.
		SetUnlockMissionAndLevel ();
		if (!Constants.isMusicOn()) {
			GetComponent<AudioSource>().Stop ();
		}
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.StopMusic ();
		}
		IntegrationManager.Instance.UpdateAnalytics ("LevelCompleteScreen SelectedMission","Click","True", Singleton<GameController>.Instance.SelectedMission);
		uiManager = FindObjectOfType<UIManager> ();
		ScoreCalculation ();
		isCashCount = true;
		IntegrationManager.Instance.UpdateAnalytics ("LevelCompleteUI Screen");
	}
	public void showLoadingScreen(){
		Time.timeScale = 1.0f;
		ref_loading.SetActive (true);	
		Invoke ("goToHome", 1f);
	}
	void goToHome(){
		Home ();
	}
	void ScoreCalculation(){
		// The time reward is half of timerCounter: 200 becomes 100. Convert.ToInt16 throws
		// OverflowException for values outside the 16-bit range.
		timerReward = Convert.ToInt16(((uiManager.timerCounter / 100)*50));
		totalVal = uiManager.TotalCashEarn + timerReward;
		// The same total is stored twice: once through Constants and once added into the
		// "player_score" PlayerPrefs key.
		Constants.SetTotalScore (Convert.ToInt16(totalVal));
		SetPlayerScore(Convert.ToInt16(totalVal));
	}
	void SetPlayerScore(int newScore){
		// Adds onto the saved score, starting from 0 if no score is stored yet.
		int playerScore = PlayerPrefs.GetInt ("player_score", 0);
		PlayerPrefs.SetInt ("player_score", playerScore + newScore);
	}
	void Update () {
		timerCount += Time.deltaTime;
		if (isCashCount) {
			// The 0.0001 s threshold is below any frame time, so the counter steps every frame. At
			// 5 per frame, a cash total of 42 takes 9 frames and is then clamped to exactly 42.
			if (timerCount > 0.0001f) {
				timerCount = 0.0f;	
				shownCount += 5;
				coin_lbl.text = shownCount.ToString ();
				if (shownCount >= uiManager.TotalCashEarn) {
					shownCount = uiManager.TotalCashEarn;
					coin_lbl.text = shownCount.ToString ();
					isCashCount = false;
					// shownCount is reset so the next counter starts from zero.
					shownCount = 0;
					isTimerCount = true;
				}
				Singleton<GameController>.Instance.soundController.ScoreCounterSound();
			}
		}
		else if (isTimerCount) {
			if (timerCount > 0.0001f) {
				timerCount = 0.0f;	
				shownCount += 5;
				timer_lbl.text = shownCount.ToString ();
				if (shownCount >= timerReward) {
					shownCount = timerReward;
					timer_lbl.text = shownCount.ToString ();
					shownCount = 0;
					isTimerCount = false;
					isTotalCount = true;
				}
				Singleton<GameController>.Instance.soundController.ScoreCounterSound();
			}
		}
		else if (isTotalCount) {
			if (timerCount > 0.0001f) {
				timerCount = 0.0f;	
				// The total counts up by 15 per frame, faster than the two counters before it.
				shownCount += 15;
				Singleton<GameController>.Instance.soundController.ScoreCounterSound();
				total_lbl.text = shownCount.ToString ();
				if (shownCount >= totalVal) {
					shownCount = totalVal;
					total_lbl.text = shownCount.ToString ();
					shownCount = 0;
					isTotalCount = false;
					// The buttons appear only after the total finishes counting, so NextLevel
					// cannot be pressed before then.
					btnPanel.SetActive (true);
					Singleton<GameController>.Instance.soundController.StopMusic ();
				}
				print ("Total score counter start");
			}
		}
	}
	public void NextLevel(){
		if (Constants.isSoundOn ()) {
			if (Singleton<GameController>.Instance.soundController != null) {
				Singleton<GameController>.Instance.soundController.ButtonClick ();	
			}
		}	
		// Levels stop at 10, and level 10 leads back to the main menu. Reloading the loaded scene
		// runs GameSceneController.Awake again with the increased level.
		if (Singleton<GameController>.Instance.SelectedLevel < 10) {
			Singleton<GameController>.Instance.SelectedLevel++;
			Time.timeScale = 1.0f;
			Application.LoadLevel (Application.loadedLevel);
		} else {
			Time.timeScale = 1.0f;
			Singleton<GameController>.Instance.MissionUnLock ();
			Application.LoadLevel ("MainMenuScene");
		}
		IntegrationManager.Instance.ShowAdmobInterstetials();
	}
	void SetUnlockMissionAndLevel(){
		if (Singleton<GameController>.Instance.SelectedLevel < 10) {
			Singleton<GameController>.Instance.SetUnlockLevels ();
		}else{
			Singleton<GameController>.Instance.MissionUnLock ();
		}
	}
}

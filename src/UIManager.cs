using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// In-game HUD: countdown, suspects caught, cash earned, and the end and pause screens.
/// </summary>
public class UIManager : MonoBehaviour {

	public Scrollbar playerHealthSlider;
	public Text timer_lbl;
	public Text targetStatus_lbl;
	public Text cash_lbl;
	public Text endingMsg_lbl;
	public GameObject coinParticle;
	public GameObject levelCompleteUI;
	public GameObject gameOverUI;
	public GameObject pauseUI;
	[HideInInspector]
	public int TotalCashEarn;
	/// <summary>
	/// Seconds left; LevelCompleteUI turns what is left into the time bonus.
	/// </summary>
	[HideInInspector]
	public float timerCounter;
	GameSceneController gameSceneController;
	int targetsCaught;
	bool isGameOver;

	void Start () {
		Singleton<GameController>.Instance.isGameCompleted = false;
		gameSceneController = FindObjectOfType<GameSceneController> ();
		timerCounter = gameSceneController.GetTotalTimeTokill ();
		UITargetStatus (0);
		UICollectCash ();
	}

	/// <summary>
	/// Scaled time, so the pause screen (timeScale 0) also stops the countdown.
	/// </summary>
	void Update () {
		if (isGameOver || Singleton<GameController>.Instance.isGameCompleted) {
			return;
		}
		timerCounter -= Time.deltaTime;
		if (timerCounter <= 0) {
			timerCounter = 0;
			GameOver ();
		}
		timer_lbl.text = Mathf.CeilToInt (timerCounter).ToString ();
	}

	public void UITargetStatus(int caught){
		targetsCaught += caught;
		targetStatus_lbl.text = targetsCaught + "/" + gameSceneController.GetTotalTargetTokill ();
	}

	public void UICollectCash(){
		cash_lbl.text = TotalCashEarn.ToString ();
	}

	/// <summary>
	/// Turned off and on again so the effect restarts on every pickup.
	/// </summary>
	public void CoinParticle(){
		coinParticle.SetActive (false);
		coinParticle.SetActive (true);
	}

	public void EndingMsg(string msg){
		endingMsg_lbl.text = msg;
		endingMsg_lbl.gameObject.SetActive (true);
	}

	public void GameCompleted(){
		if (isGameOver) {
			return;
		}
		levelCompleteUI.SetActive (true);
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.GameWinningSound ();
		}
	}

	/// <summary>
	/// Runs once, and not after the last suspect is caught.
	/// </summary>
	public void GameOver(){
		if (isGameOver || Singleton<GameController>.Instance.isGameCompleted) {
			return;
		}
		isGameOver = true;
		gameOverUI.SetActive (true);
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.GameLossingSound ();
		}
	}

	/// <summary>
	/// PauseUI.Resume restores the time scale and hides the screen.
	/// </summary>
	public void PauseBtnPressed(){
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		Time.timeScale = 0.0f;
		pauseUI.SetActive (true);
	}
}

/*
 * Decides at startup whether to offer the daily bonus, using a login time kept in PlayerPrefs, and
 * records each collection. On a first run, with no "HasLogin" key, or once more than 24 hours have
 * passed since "LoginDayTime", it opens the popup and enables the current day's button a second
 * later. RewardCollected adds the coins to "TotalCash", advances the day counter, wraps it after
 * the seventh day and restamps the time.
 */
using UnityEngine;
using System;

public class CheckDailyBonuns : MonoBehaviour {


	public GameObject DailyBonus;
	private  DailyBonusUiController refDailyBonusUIController;
	// Use this for initialization
	void Start () {

		DateTime currentdate = DateTime.Now;
		if (!PlayerPrefs.HasKey ("HasLogin")) {
			//current date
			PlayerPrefs.SetString("LoginDayTime",currentdate.ToString());
			Invoke("ShowDailyBonusPopUp",1f);
			Invoke("ShowRewardButton",1f);

		}else{
			// The time is written with DateTime.ToString and read back with Convert.ToDateTime,
			// both of which use the current culture's format.
			TimeSpan loginTime =  currentdate -  Convert.ToDateTime(PlayerPrefs.GetString("LoginDayTime")) ;
			// Example: stored 10:00 yesterday and now 10:30 today gives 24.5 hours, so the bonus
			// is offered.
			if(loginTime.TotalHours>24 || loginTime.TotalDays >1){
				Invoke("ShowDailyBonusPopUp",1f);
				Invoke("ShowRewardButton",1f);
			}

		}

	

	}

	void Awake()
	{
		refDailyBonusUIController = DailyBonus.GetComponent<DailyBonusUiController> ();
	}

	// Update is called once per frame
	void Update () {
	
	}


	public void ShowDailyBonusPopUp(){


		DailyBonus.SetActive (true);

	}

	public void ShowRewardButton(){
		if (refDailyBonusUIController != null) {
			refDailyBonusUIController.ActiveRewardImage ();
		}

	}

	public int CurrentGiftStatus(){
		return PlayerPrefs.GetInt ("CurrentGiftCollected",0);
	}
	public void RewardCollected(int reward){
		// Once this key exists, later starts take the 24-hour branch instead of the first-run
		// branch.
		PlayerPrefs.SetInt ("HasLogin",0);

		//day status
		int currentGiftStatus = PlayerPrefs.GetInt ("CurrentGiftCollected",0);
		PlayerPrefs.SetInt ("CurrentGiftCollected",currentGiftStatus + 1);

		//reward coin
		int coins = PlayerPrefs.GetInt("TotalCash", 0);
		coins += reward;
		PlayerPrefs.SetInt("TotalCash", coins);
		coins = PlayerPrefs.GetInt ("TotalCash", 0);

		// currentGiftStatus still holds the value from before the increment, so collecting day 7
		// (status 6) writes 7 and then resets it to 0, which restarts the cycle.
		if (currentGiftStatus >=6) {
			PlayerPrefs.SetInt("CurrentGiftCollected",0);
		}
		//reset time
		ResetTime ();
		FindObjectOfType<TopBarUI>().TotalCashUI();

	}
	public void ResetTime(){
		DateTime currentdate = DateTime.Now;
		PlayerPrefs.SetString("LoginDayTime",currentdate.ToString());
	}

}

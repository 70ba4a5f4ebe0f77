/*
 * Runs the spin screen: each frame it shows either a countdown with the buy panel or the free-spin
 * panel, depending on the manager's isSpinAvailable. Play sends a free spin straight to the wheel,
 * buySpin goes through the 100-cash check in checkAndSpin, and both lock the wheel buttons until
 * spinComplete returns a prize ID. spinComplete restores the buttons and grants the prize through
 * showRewardPopUp, and rewardOK then restamps LastSpin for free spins and closes the free window.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
public class DailySpinUIController : MonoBehaviour {

	public DailyBonusController refBonus;
	public Button playBtn;
	public Button buyspinBtn;
	public GameObject rewardPanel;
	public GameObject ClaimPanel;
	DailySpinManager manager;
	StoreManager storeManager;
	public Text rewardText;
	public Text rewardText2;
	int spinsAvailable;
	public Text RemaingingSpins;
	public GameObject BuyPanel;
	public GameObject FreeSpinPanel;
	public GameObject TimerPanel;

	public Text HR, Min, Sec;
	public GameObject backSpin;
	public GameObject popUp, popUpParent;
	void Awake()
	{
		manager = FindObjectOfType<DailySpinManager>();
		storeManager = FindObjectOfType<StoreManager>();
	}
	public bool isFreeSpin ;
	static Dictionary<string, int> fc;
	void Start()
	{
		// A first run seeds TotalSpins with 1, so a new player starts with one spin.
		if (!PlayerPrefs.HasKey ("TotalSpins")) {
			PlayerPrefs.SetInt ("TotalSpins", 1);
			RemaingingSpins.text = "Remaining Spins  " + storeManager.GetTotalSpins ();
		}
		if(PlayerPrefs.GetInt("TotalSpins") < 1)
		{
			// Only spinComplete sets Play interactable again, so Update alone never reopens it.
			playBtn.interactable = false;
			RemaingingSpins.text = "Remaining Spins  0";
		}  else
			RemaingingSpins.text = "Remaining Spins  " + storeManager.GetTotalSpins ();

		Debug.LogError ("Play total spins " + storeManager.GetTotalSpins ());
	}

	void Update() {
		Debug.Log("Play total spins " + storeManager.GetTotalSpins());
		RemaingingSpins.text = "Remaining Spins  " + storeManager.GetTotalSpins();
		
		if (!PlayerPrefs.HasKey ("TotalSpins")) {
			PlayerPrefs.SetInt ("TotalSpins", 1);
			RemaingingSpins.text = "Remaining Spins  " + storeManager.GetTotalSpins ();
		}


		if (!manager.isSpinAvailable) {

			// The countdown shows the time left to the free spin 23 h after the last: 5 h 20 min
			// 10 s elapsed shows 17:39:50.
			int secondsLeft = 23 * 3600 - (manager.hours () * 3600 + manager.Min () * 60 + manager.Sec ());
			HR.text = (secondsLeft / 3600).ToString ();
			// The fields are not zero-padded: 5 seconds left shows as :5.
			Min.text = ":" + (secondsLeft / 60 % 60).ToString ();
			Sec.text = ":" + (secondsLeft % 60).ToString ();
			FreeSpinPanel.SetActive (false);
			BuyPanel.SetActive (true);
		} else {
			HR.text = "00";
			Min.text = ":00";
			Sec.text = ":00";
			FreeSpinPanel.SetActive (true);
			BuyPanel.SetActive (false);
		}
		Debug.Log ("isSpinAvailable =" + manager.isSpinAvailable);
	}
	public void ButtonPressed(string action )
	{

		switch (action)
		{
			case "Exit":

				break;
			case "Play":
				Debug.Log ("ButtonPressed " + storeManager.GetTotalSpins ());
				
					// Play checks neither remaining spins nor cash; the isFreeSpin flag set here
					// later makes rewardOK restamp LastSpin.
					playBtn.interactable = false;
					buyspinBtn.interactable = false;
					refBonus.ChoiceRandom (true);
					isFreeSpin = true;
					backSpin.GetComponent<Button> ().interactable = false;
				break;
			case "buySpin":
				isFreeSpin = false;
				checkAndSpin ();
				backSpin.GetComponent<Button> ().interactable = false;
			
				break;
				
		}
	}

	/// <summary>
	/// The popup's YES button carries playSpin, which PopUp.PopUpAction routes back into
	/// checkAndSpin.
	/// </summary>
	public void PurchaseSpingByPlay(){
		GameObject tmp = Instantiate (popUp);
		tmp.GetComponent<PopUp> ().setPopUp ("No spin available","Do you want to Spin for 100 Cash?","YES","playSpin");
		tmp.gameObject.transform.SetParent (popUpParent.transform, false);
	}

	public void checkAndSpin(){
		// With 150 cash the wheel starts and -100 goes to SetTotalCash; with 99 the watch-video
		// popup opens instead.
		if (Constants.GetTotalCash() >= 100) {
			refBonus.ChoiceRandom (false);
			buyspinBtn.interactable = false;
			playBtn.interactable = false;
			Constants.SetTotalCash (-100);
			FindObjectOfType<TopBarUI>().TotalCashUI();
		} else {
			GameObject tmp = Instantiate (popUp);
			tmp.GetComponent<PopUp> ().setPopUp ("Warning","Sorry ! \n You are out of Cash now.\nWatch Video to earn Free Spin.","Watch Video","FreeSpinVideo");
			tmp.gameObject.transform.SetParent (popUpParent.transform, false);
		}
	}

    /// <summary>
    /// Passing val as false skips the spin bookkeeping and only restores the buttons and grants the
    /// prize. With spinsAvailable at zero or below, the manager's day counter advances; above zero,
    /// one stored spin is consumed and the count is re-read.
    /// </summary>
    public void spinComplete(int choice,bool val=true)
    {
		
		
		if (val) {
			if (spinsAvailable <= 0) {
				manager.UpdateNextDay ();
			} else {
				storeManager.consumeSpin ();
				spinsAvailable = storeManager.GetTotalSpins ();
			}
		}
		if (manager.isSpinAvailable) {
			playBtn.interactable = true;
		}
		buyspinBtn.interactable = true;

        showRewardPopUp(choice);
		playBtn.interactable = true;
		Debug.Log ("Spin Complete");
		backSpin.GetComponent<Button> ().interactable = true;
    }


	/// <summary>
	/// Prize IDs 1 to 8 each map to cash, missiles or one extra spin, and cash prizes also refresh
	/// the top bar. Any other ID grants nothing but still opens the panel with the previous text.
	/// </summary>
	void showRewardPopUp(int id)
	{
		switch (id)

		{
		case 5:
			rewardText2.text = "you have got 300 Cash";
			storeManager.addCash(300);
			FindObjectOfType<TopBarUI> ().TotalCashUI ();
			break;
		case 8:
			rewardText2.text = "you have got 100 Cash";
			storeManager.addCash(100);
			FindObjectOfType<TopBarUI> ().TotalCashUI ();
			break;
		case 3:
			rewardText2.text = "you have got 200 Cash";
			storeManager.addCash(200);
			FindObjectOfType<TopBarUI> ().TotalCashUI ();
			break;
		
		case 4:
			rewardText2.text = "You have got 1 Missiles";
			storeManager.addMissile(1);
			break;
		case 1:
			rewardText2.text = "You have got 2 Missiles";
			storeManager.addMissile(2);
			break;
		case 2:
			rewardText2.text = "you have got 1 free Spin";
			storeManager.addSpins (1);
			break;
		case 7:
			rewardText2.text = "You have got 3 Missile";
			storeManager.addMissile(3);
			break;
		case 6:
			rewardText2.text = "You have got 1 free spin";
			storeManager.addSpins (1);
			break;
		
			
		}
		rewardPanel.SetActive(true);
		RemaingingSpins.text = "Remaining Spins  " + storeManager.GetTotalSpins ();
	}

	/// <summary>
	/// Only a free spin restamps LastSpin, which restarts the 23-hour wait. Writing SpinAvailable
	/// ends CheckatStart's forced opening; clearing isSpinAvailable afterward lasts only until the
	/// manager's next Update recomputes it.
	/// </summary>
	public void rewardOK()
	{
		rewardPanel.SetActive(false);
		ClaimPanel.SetActive(true);
		if(isFreeSpin)
			PlayerPrefs.SetString("LastSpin", System.DateTime.Now.ToBinary().ToString());
		PlayerPrefs.SetString ("SpinAvailable","true");
		manager.CheckatStart ();
		manager.isSpinAvailable = false;
	}

	public void ClaimPanelOff()
	{
		ClaimPanel.SetActive(false);
	}

	public void BackSpin()
	{
		// Deactivating this object also stops its Update until it is enabled again.
		backSpin.SetActive(false);

		this.gameObject.SetActive(false);

	}

}

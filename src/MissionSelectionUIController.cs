/*
 * Runs the mission and level picker. At start it sets the level counter to the number of unlocked
 * levels, mirrors it into GameController.SelectedLevel, seeds mission lock states in PlayerPrefs
 * on first run and draws them. The arrow buttons step the counter with wrap-around, redraw the
 * level text and the next/lock buttons and keep SelectedLevel in step. A mission click stores a
 * 1-based SelectedMission, while continue and home go through a click-and-fade coroutine that
 * swaps UIHandler panels.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class MissionSelectionUIController : MonoBehaviour {	

	private UIHandler uiHandler;
	public GameObject[] missionLock_Img,mission_Img;
    public AudioClip clickClip;

	public Text totalLevel_txt,Msg;
	public int totalMissions;
	public int[] NoOfTargetToKill;
	[HideInInspector]
	public int ArrowCounter = 1;
	public int TotalNoOfLevel=10;
	public GameObject nextBtn, lockBtn;

	void Awake () {
		// Asks the tagged ad object, if present, to show its banner through SendMessage.
		GameObject AdMob = GameObject.FindGameObjectWithTag ("Admob");
		if (AdMob != null) {
			AdMob.SendMessage ("ShowBanner");
		}
	}

	void Start ()
	{
		// Opens on the highest unlocked level, so with 4 unlocked and TotalNoOfLevel 10 the text
		// reads 4/10.
		ArrowCounter = Singleton<GameController>.Instance.GetUnlockLevels ();
		Singleton<GameController>.Instance.SelectedLevel = ArrowCounter;
		uiHandler = FindObjectOfType <UIHandler>();
		LevelUI ();

		InitMission ();
		MissionUI ();
		IntegrationManager.Instance.UpdateAnalytics("Mission Selection Screen");
	}

	void InitMission()
	{
	// Seeds only when none of the three keys exists: mission 0 is stored as 0 (open), and missions
	// 1 and 2 are stored as 1 (locked).
	if (!PlayerPrefs.HasKey("Mission_0") && !PlayerPrefs.HasKey("Mission_1") && !PlayerPrefs.HasKey("Mission_2"))
		{
			PlayerPrefs.SetInt("Mission_0", 0);
			PlayerPrefs.SetInt("Mission_1", 1);
			PlayerPrefs.SetInt("Mission_2", 1);
		}
}

	public void MissionUI()
	{
		for (int i = 0; i < totalMissions; i++)
		{
			// GetInt returns 0 for a missing key, so any index past the seeded three counts as
			// open. Both image arrays need at least totalMissions entries.
			if (PlayerPrefs.GetInt("Mission_" + i) == 0)
			{
				missionLock_Img[i].SetActive(false);
				mission_Img[i].SetActive(true);
			}
			else
			{
				missionLock_Img[i].SetActive(true);
				mission_Img[i].SetActive(false);
			}
		}
	}

	public void MissionClicked(int missionNumber)
	{
		// The click plays even when the mission turns out to be locked. A stored 1 then ends the
		// method with no selection made.
		if (Constants.isSoundOn () && Singleton<GameController>.Instance.soundController!=null) 
		{
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		if (PlayerPrefs.GetInt ("Mission_" + missionNumber) == 1) {
			return;
		}
		print ("Mission No : " + missionNumber);
		// Stored 1-based, so button 0 selects mission 1.
		Singleton<GameController>.Instance.SelectedMission = missionNumber + 1;

		//for analytics
		IntegrationManager.Instance.UpdateAnalytics("SelectedMission Button", "Click", "True", Singleton<GameController>.Instance.SelectedMission);
		IntegrationManager.Instance.ShowChartBoost_Interstitial ();
	}

	#region Button Click Functions----


	IEnumerator waitforSound(int id)
	{
		if(Constants.isSoundOn())
		{
			if(Singleton<GameController>.Instance.soundController!=null)
			{
				Singleton<GameController>.Instance.soundController.ButtonClick();
			}
		}
		yield return new WaitForSeconds (0.05f);

		switch (id) {
		case 1:
			Resources.UnloadUnusedAssets ();
			break;
		// Case 2 moves to vehicle selection and its back button, and case 3 returns to the main
		// menu and restores the exit button. Both run the same fade sequence as the main menu
		// first.
		case 2:
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
            Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0f;
            float fadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
            yield return new WaitForSeconds(fadeTime);
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;
			uiHandler.vehicleSelectionPanel.SetActive (true);
			uiHandler.missionSelectionPanel.SetActive (false);

			uiHandler.backMissionSelectionBtn.SetActive (false);
			uiHandler.backVehicleScreenBtn.SetActive (true);

			
			IntegrationManager.Instance.ShowChartBoost_Interstitial ();
			IntegrationManager.Instance.UpdateAnalytics("MissionSelection Continue Button", "Click", "True");			
			Resources.UnloadUnusedAssets ();
			print ("devtest  selected level " + Singleton<GameController>.Instance.SelectedLevel);
			break;

		case 3:
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
            Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha = 0f;
            float fadeTime1 = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
            yield return new WaitForSeconds(fadeTime1);
            Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;

			uiHandler.mainMenuPanel.SetActive (true);
			uiHandler.missionSelectionPanel.SetActive (false);

			uiHandler.backMissionSelectionBtn.SetActive (false);
			uiHandler.backExitBtn.SetActive (true);
				
			IntegrationManager.Instance.UpdateAnalytics("MissionSelection Back Button", "Click", "True");
			Resources.UnloadUnusedAssets ();
			break;

		default:
			break;
		}	
	}
	public void LeftArrowPressed()
	{
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}

		// Wraps below 1: at 1 the counter becomes TotalNoOfLevel + 1, and the decrement leaves
		// TotalNoOfLevel, e.g. 10.
		if (ArrowCounter == 1) {
			ArrowCounter = TotalNoOfLevel+1;
		}
		ArrowCounter--;
		LevelUI ();
		LevelUnlockUI ();
		Singleton<GameController>.Instance.SelectedLevel = ArrowCounter;

	}

	public void RightArrowPressed()
	{
		if(Singleton<GameController>.Instance.soundController!=null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
		
		// Wraps above the top: at 10 of 10 it resets to 0, and the increment gives 1.
		if(ArrowCounter == TotalNoOfLevel)
		{
			ArrowCounter = 0;
		}
		ArrowCounter++;
		LevelUI ();
		LevelUnlockUI ();
		Singleton<GameController>.Instance.SelectedLevel = ArrowCounter;	
	}

	void LevelUnlockUI()
	{
		// A level past the unlocked count shows the lock button instead of next, so with 4
		// unlocked, level 5 shows the lock.
		if (ArrowCounter > Singleton<GameController>.Instance.GetUnlockLevels()) {
			nextBtn.SetActive (false);
			lockBtn.SetActive (true);
		} else {
			nextBtn.SetActive (true);
			lockBtn.SetActive (false);
		}

		print ("total level unlock " + Singleton<GameController>.Instance.GetUnlockLevels());
		print ("Arrow Counter " + ArrowCounter);

	}

	void LevelUI()
	{ 
		totalLevel_txt.text = ArrowCounter +"/"+ TotalNoOfLevel;
		// Indexes by ArrowCounter - 1, so NoOfTargetToKill needs at least TotalNoOfLevel entries.
		Msg.text = "Apprehend the fleeing suspects before time runs out \n Suspects: "+NoOfTargetToKill[ArrowCounter-1];
	}

	public void homePressed()
	{
				StartCoroutine (waitforSound (3));
	}

	public void ContinuePressed()
	{
		StartCoroutine (waitforSound (2));
	}
	#endregion
}

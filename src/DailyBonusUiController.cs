/*
 * Drives the seven-day bonus panel. Awake finds the CheckDailyBonuns object and disables all seven
 * buttons. It writes each day's amount into the button's second child label and shows the
 * first-child marker on days already collected. ActiveRewardImage then enables the current day's
 * button. Each day handler passes its amount to CheckDailyBonuns, marks and disables its button,
 * and plays a coin effect and sound.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class DailyBonusUiController : MonoBehaviour {

	private CheckDailyBonuns refCheckDailyBonus;

	public List<Button> RewardImages;

	public List<int> RewardAmount;
	public GameObject CoinsEffect;

	public AudioClip CoinSound;

	// Use this for initialization
	void Start () {
	
	}

	void Awake()
	{
		// The setup below runs only when a CheckDailyBonuns exists in the scene.
		refCheckDailyBonus = FindObjectOfType<CheckDailyBonuns> ();



		if (refCheckDailyBonus != null) {
			int currentDay = refCheckDailyBonus.CurrentGiftStatus ();
			//Show Image and Label text
			for(int i=0;i<7;i++) {
				RewardImages[i].interactable =false;

				// An amount of 500 shows as "X500".
				RewardImages[i].gameObject.transform.GetChild(1).transform.gameObject.GetComponent<Text>().text = "X" + RewardAmount [i];

				print("name is :" +RewardImages[i].gameObject.transform.GetChild(1).transform.gameObject.name);
			}
			//mark collected days
			if (currentDay != 0) {//history
				// currentDay counts collected days, so a value of 3 shows the marker on days 0, 1
				// and 2.
				for(int i =0;i<currentDay;i++){
					RewardImages[i].gameObject.transform.GetChild(0).transform.gameObject.SetActive(true);
				}
			}

		}
	}

	// Update is called once per frame
	void Update () {
	
	}

	public void ClosePress(){
		this.gameObject.SetActive (false);
	}

	/// <summary>
	/// Each day handler follows the same steps with its own index. The reward is credited before
	/// the button is marked and locked.
	/// </summary>
	public void RewardCollected_Day1(){
		refCheckDailyBonus.RewardCollected (RewardAmount[0]);
		RewardImages [0].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		RewardImages [0].interactable = false;
		ShowCoins_Effect_And_Sound (0);

	}
	public void RewardCollected_Day2(){
		refCheckDailyBonus.RewardCollected (RewardAmount[1]);
		RewardImages [1].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		RewardImages [1].interactable = false;
		ShowCoins_Effect_And_Sound (1);
	}

	public void RewardCollected_Day3(){
		refCheckDailyBonus.RewardCollected (RewardAmount[2]);
		RewardImages [2].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		RewardImages [2].interactable = false;

		ShowCoins_Effect_And_Sound (2);
	}

	public void RewardCollected_Day4(){
		refCheckDailyBonus.RewardCollected (RewardAmount[3]);
		RewardImages [3].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		RewardImages [3].interactable = false;

		ShowCoins_Effect_And_Sound (3);
	}

	public void RewardCollected_Day5(){
		refCheckDailyBonus.RewardCollected (RewardAmount[4]);
		RewardImages [4].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		RewardImages [4].interactable = false;

		ShowCoins_Effect_And_Sound (4);
	}

	public void RewardCollected_Day6(){
		refCheckDailyBonus.RewardCollected (RewardAmount[5]);
		RewardImages [5].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		RewardImages [5].interactable = false;

		ShowCoins_Effect_And_Sound (5);
	}
	public void RewardCollected_Day7(){
		refCheckDailyBonus.RewardCollected (RewardAmount[6]);
		RewardImages [6].gameObject.transform.GetChild (0).transform.gameObject.SetActive (true);
		RewardImages [6].interactable = false;

		ShowCoins_Effect_And_Sound (6);
	}

	/// <summary>
	/// The effect is parented and moved to the pressed button, turned 180 degrees around y, and
	/// removed after 2 seconds.
	/// </summary>
	public void ShowCoins_Effect_And_Sound(int id){
		GameObject coins_effect = Instantiate (CoinsEffect, transform.position, Quaternion.identity);
		coins_effect.transform.parent = RewardImages [id].transform;
		coins_effect.transform.position = RewardImages [id].transform.position;
		coins_effect.transform.eulerAngles = new Vector3 (0, -180, 0);

		// A SoundController must exist in the scene for the coin sound to play.
		FindObjectOfType<SoundController>().audioOthers.PlayOneShot (CoinSound);

		print ("particle has been shown");
		Destroy (coins_effect, 2);
	}

	public void ActiveRewardImage(){
		int currentDay = refCheckDailyBonus.CurrentGiftStatus ();
		// The counter wraps to 0 after seven collections, so currentDay stays within 0 to 6 and
		// picks the next uncollected day.
		RewardImages [currentDay].interactable = true;


	}


}

/*
 * Drives the stage-picker screen: at start it reads the unlocked count from the shared
 * GameController and sets each stage entry's visibility and its parent button's state. Escape and
 * the back and play buttons all go through one coroutine that plays the click, waits briefly and
 * loads the scene chosen by a numeric id.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class LevelUIController : MonoBehaviour {

	public GameObject[] stagesArray;
	private int unlockedLevels=1;
	public GameObject loadingPanel;
	public GameObject StoreUI;

	void Start () {
		unlockedLevels = Singleton<GameController>.Instance.GetUnlockLevels ();
		StartCoroutine (InstantiateStages ());
		print ("uk : Level Selection");
	}

	void Update() {
		if(Input.GetKeyDown(KeyCode.Escape)) {
			Application.LoadLevel("MissionSelection");
			Resources.UnloadUnusedAssets ();
		}
	}

	IEnumerator InstantiateStages(){
		Debug.Log ("unlocked stages " + unlockedLevels);
		for(int i=0;i<stagesArray.Length;i++) {
			// Entries below unlockedLevels are hidden and their parent button made clickable, and
			// the rest are shown with the button disabled. With 3 unlocked and 5 entries, indices
			// 0–2 are playable and 3–4 are not. Each entry needs a Button on its parent.
			if(i<unlockedLevels) {
				stagesArray[i].SetActive(false);
				stagesArray[i].transform.parent.GetComponent<Button>().interactable = true; 
			} else {
				stagesArray[i].SetActive(true);
				stagesArray[i].transform.parent.GetComponent<Button>().interactable = false;
			}
		}

		yield return new WaitForSeconds (0.2f);
	}

	#region Button Click Functions----
	public void Play()
	{
		GameObject AdMob = GameObject.FindGameObjectWithTag ("Admob");
		if (AdMob != null)
		{
			AdMob.SendMessage("HideBanner");
		}
		// The coroutine runs up to its first yield here, so the click sound plays before the
		// loading panel appears, and the scene load follows about 0.08 s later.
		StartCoroutine (waitforSound (2));


		loadingPanel.SetActive (true);
	}
	IEnumerator waitforSound(int id)
	{
		if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
		yield return new WaitForSeconds(0.08f);

		switch (id) {
		case 1:			
			Application.LoadLevel ("MissionSelection");
			Resources.UnloadUnusedAssets ();
			break;
		case 2:
			Application.LoadLevel ("PlayScene");
			Resources.UnloadUnusedAssets ();
			break;
		case 3:
			Application.LoadLevel ("MainMenu");
			Resources.UnloadUnusedAssets ();
			break;

		default:
			break;
		}

	}

	public void BackClicked() {
		StartCoroutine (waitforSound (1));
	}
	#endregion

}

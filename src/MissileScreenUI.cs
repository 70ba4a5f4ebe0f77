/*
 * The missile-pack shop and navigation panel. Each pack method compares its price in
 * missilePackList with the stored cash and spawns a PopUp. The popup either asks for confirmation
 * with an action name or points the player to the store. Back and Play both go through
 * waitforSound. Back fades and swaps panels through UIHandler. Play starts loading GamePlayScene
 * in the background, and Update shows the load progress in the scrollbar.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class MissileScreenUI : MonoBehaviour {

	public GameObject loadingUI;
	UIHandler uiHandler;
	public GameObject popUp;
	public GameObject parent;
	public int[] missilePackList;
	public Scrollbar progressSlider;
	AsyncOperation ap;
	void Start () {
		uiHandler = FindObjectOfType<UIHandler> ();
	}
	public void BackBtn(){
		StartCoroutine (waitforSound(1));
	}

	public void PlayBtn(){
		StartCoroutine (waitforSound(2));
	}
	public void MissilePack(){
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();	
		}
		// A price equal to the stored cash counts as affordable. The method names are offset from
		// the indices: MissilePack uses price 0 and action "MissilePack0", MissilePack2 uses index
		// 1, and MissilePack3 uses index 2.
		if(missilePackList[0] <=  Constants.GetTotalCash())
		{
			GameObject instant = Instantiate (popUp);
			instant.GetComponent<PopUp>().setPopUp("CONFIRMATION", "Are You Sure?", "yes", "MissilePack0");
			// Passing false keeps the popup's UI layout relative to the parent instead of holding
			// its world position.
			instant.transform.SetParent (parent.transform, false);
		}
		else
		{
			GameObject instant = Instantiate (popUp);
			instant.GetComponent<PopUp>().setPopUp("NOT ENOUGH CASH", "Go to store to buy cash.", "Store", "StoreButton");
			instant.transform.SetParent (parent.transform, false);
		}
	}
	public void MissilePack2(){
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();	
		}
		if(missilePackList[1] <=  Constants.GetTotalCash())
		{
			GameObject instant = Instantiate (popUp);
			instant.GetComponent<PopUp>().setPopUp("CONFIRMATION", "Are You Sure?", "yes", "MissilePack1");
			instant.transform.SetParent (parent.transform, false);
		}
		else
		{
			GameObject instant = Instantiate (popUp);
			instant.GetComponent<PopUp>().setPopUp("NOT ENOUGH CASH", "Go to store to buy cash.", "Store", "StoreButton");
			instant.transform.SetParent (parent.transform, false);
		}
	}
	public void MissilePack3(){
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();	
		}
		if(missilePackList[2] <=  Constants.GetTotalCash())
		{
			GameObject instant = Instantiate (popUp);
			instant.GetComponent<PopUp>().setPopUp("CONFIRMATION", "Are You Sure?", "yes", "MissilePack2");
			instant.transform.SetParent (parent.transform, false);
		}
		else
		{
			GameObject instant = Instantiate (popUp);
			instant.GetComponent<PopUp>().setPopUp("NOT ENOUGH CASH", "Go to store to buy cash.", "Store", "StoreButton");
			instant.transform.SetParent (parent.transform, false);
		}
	}
	void Update () {
		// ap stays null until Play starts the load, so the bar stays still on this screen until
		// then.
		if (ap != null) {
			progressSlider.size = ap.progress;
		}
	}
	IEnumerator waitforSound(int id)
	{	
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();	
		}
		// The short wait lets the click sound start before the heavier work.
		yield return new WaitForSeconds (0.05f);
		switch (id) {
				case 1:
				// alpha is reset to 0 so the fade always starts from clear. The coroutine waits
				// the duration that BeginFade returns before swapping panels, so the swap happens
				// behind the finished fade.
				Singleton<GameController>.Instance.soundController.GetComponent<Fading> ().enabled = true;
               	Singleton<GameController>.Instance.soundController.GetComponent<Fading> ().alpha = 0.0f;
               	float fadeTime = Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
               	yield return new WaitForSeconds(fadeTime);
				Singleton<GameController>.Instance.soundController.GetComponent<Fading> ().enabled = false;
				uiHandler.missileScreenUI.SetActive(false);
				uiHandler.vehicleSelectionPanel.SetActive (true);
				uiHandler.backMissileScreenBtn.SetActive(false);
				uiHandler.backVehicleScreenBtn.SetActive(true);
				Resources.UnloadUnusedAssets ();
				yield break;
			case 2:
				if (Singleton<GameController>.Instance.soundController != null) {
					Singleton<GameController>.Instance.soundController.StopMusic ();
				}
				loadingUI.SetActive(true);
				// Single mode replaces the current scene. The ad and banner calls run while the
				// load is already under way.
				ap = SceneManager.LoadSceneAsync ("GamePlayScene",LoadSceneMode.Single);
				IntegrationManager.Instance.ShowHeyzApp_SkipableVideo_Or_Interstitial ();
				IntegrationManager.Instance.HideBanner ();
				Resources.UnloadUnusedAssets ();
				yield break;
		}
	}
}

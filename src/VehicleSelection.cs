using UnityEngine;
using System.Collections;

/// <summary>
/// Vehicle screen: an owned vehicle is selected, a locked one is offered for sale.
/// "VehicleBuy_N" is 0 once vehicle N is bought; vehicle 0 is always owned.
/// </summary>
public class VehicleSelection : MonoBehaviour {

	UIHandler uiHandler;
	public GameObject[] vehicleLock_Img, vehicle_Img;
	public int[] vehiclePrices = { 0, 1500, 10000, 25000, 55000 };
	public GameObject popUp;
	public GameObject parent;

	void Start () {
		uiHandler = FindObjectOfType<UIHandler> ();
		VehicleUI ();
	}

	public void VehicleUI(){
		for (int i = 0; i < vehicle_Img.Length; i++) {
			vehicleLock_Img [i].SetActive (!IsOwned (i));
			vehicle_Img [i].SetActive (IsOwned (i));
		}
	}

	bool IsOwned(int vehicleNumber){
		return vehicleNumber == 0 || PlayerPrefs.GetInt ("VehicleBuy_" + vehicleNumber, 1) == 0;
	}

	/// <summary>
	/// The popup action "Vehicle_N" makes PopUp take the price and mark the vehicle as bought.
	/// </summary>
	public void VehicleClicked(int vehicleNumber){
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		if (IsOwned (vehicleNumber)) {
			Singleton<GameController>.Instance.SelectedVehicle = vehicleNumber;
			return;
		}
		GameObject instant = Instantiate (popUp);
		if (vehiclePrices [vehicleNumber] <= Constants.GetTotalCash ()) {
			instant.GetComponent<PopUp> ().setPopUp ("CONFIRMATION", "Are You Sure?", "yes", "Vehicle_" + vehicleNumber);
		} else {
			instant.GetComponent<PopUp> ().setPopUp ("NOT ENOUGH CASH", "Go to store to buy cash.", "Store", "StoreButton");
		}
		instant.transform.SetParent (parent.transform, false);
	}

	public void ContinuePressed(){
		StartCoroutine (waitforSound (1));
	}

	public void BackPressed(){
		StartCoroutine (waitforSound (2));
	}

	/// <summary>
	/// id 1 goes on to the missile shop, 2 back to mission selection, both after the fade.
	/// </summary>
	IEnumerator waitforSound(int id)
	{
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		yield return new WaitForSeconds (0.05f);
		Fading fading = Singleton<GameController>.Instance.soundController.GetComponent<Fading> ();
		fading.enabled = true;
		fading.alpha = 0f;
		float fadeTime = fading.BeginFade (1);
		yield return new WaitForSeconds (fadeTime);
		fading.enabled = false;

		uiHandler.vehicleSelectionPanel.SetActive (false);
		uiHandler.backVehicleScreenBtn.SetActive (false);
		if (id == 1) {
			uiHandler.missileScreenUI.SetActive (true);
			uiHandler.backMissileScreenBtn.SetActive (true);
		} else {
			uiHandler.missionSelectionPanel.SetActive (true);
			uiHandler.backMissionSelectionBtn.SetActive (true);
		}
		Resources.UnloadUnusedAssets ();
	}
}

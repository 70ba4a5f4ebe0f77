/*
 * The store panel. It logs a screen view on start and passes each purchase request to
 * IntegrationManager by product ID. Going back hides the panel and its back button and turns the
 * camera object on again.
 */
using UnityEngine;
using UnityEngine.Advertisements;
public class InAppScreenUI : MonoBehaviour {
	public GameObject backBtn;
	public GameObject cam;
	void Start () {
		IntegrationManager.Instance.UpdateAnalytics ("InAppScreenUI Screen");
	}	
	public void BackBtn(){
		
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();	
		}
		gameObject.SetActive (false);
		backBtn.SetActive (false);
		cam.SetActive (true);
	}
	public void PurchaseConsumable(string InAppID){
		IntegrationManager.Instance.Purchase_Consumable (InAppID);
	}
	public void PurchaseNonConsumable(string InAppID){
		IntegrationManager.Instance.Purchase_NonConsumable(InAppID);
	}
}

using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Cash label and store button of the menu's top bar.
/// </summary>
public class TopBarUI : MonoBehaviour {

	public Text cash_lbl;
	public GameObject storeUI;
	public GameObject storeBackBtn;
	public GameObject cam;

	void Start () {
		TotalCashUI ();
	}

	public void TotalCashUI(){
		cash_lbl.text = Constants.GetTotalCash ().ToString ();
	}

	/// <summary>
	/// Opens the store; InAppScreenUI.BackBtn closes it again.
	/// </summary>
	public void StoreBtnPressed(){
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		storeUI.SetActive (true);
		storeBackBtn.SetActive (true);
		cam.SetActive (false);
	}
}

/*
 * Serves as one reusable dialog: setPopUp stores the title, message, button label and an action
 * string. The button's PopUpAction matches that string against a fixed set, performs its cash,
 * missile, vehicle, video, analytics or spin step, and closes the dialog. Callers instantiate the
 * prefab, call setPopUp, then parent it under a canvas object, as DailySpinUIController does.
 */
using UnityEngine;
using UnityEngine.UI;
public class PopUp : MonoBehaviour
{
	public Text title, msg, buttonText;
	public string action;
	public AudioClip clicked,popupSound;
	private IntegrationManager IntegrationManager;
	private TopBarUI topBarUI;
	// Use this for initialization
	void Start ()
	{
		// Cached in Start; the cash actions use it to refresh the top bar.
		topBarUI = FindObjectOfType<TopBarUI> ();
	}

	public void setPopUp (string label, string des, string btnText,string act)
	{
		action = act;
		title.text = label;
		msg.text = des;
		buttonText.text = btnText;
	}

	public void PopUpAction ()
	{
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
		// The checks are separate ifs, but closePopUp clears action, so every later check fails
		// after the first match; an unmatched string leaves the popup open.
		if (action.Equals ("watch_video")) {
			IntegrationManager.Instance.ShowHeyzApp_RewardsVideo ();
			IntegrationManager.Instance.UpdateAnalytics ("WatchVideo Button","Click", "True");
			closePopUp ();
		}
		if (action.Equals ("StoreButton")) {
			topBarUI.StoreBtnPressed ();
			IntegrationManager.Instance.UpdateAnalytics ("Store Button","Click", "True");
			closePopUp ();
		}
		if (action.Equals ("Congrats")) {
			IntegrationManager.Instance.UpdateAnalytics ("Congratulations Panel","Click", "True");
			// Congrats, Notification, IncCash and FreeCashOk all pass 100 to SetTotalCash, while
			// the purchases pass negative amounts.
			Constants.SetTotalCash(100);
			topBarUI.TotalCashUI();
			closePopUp();
		}
		if (action.Equals ("Close")) {
			IntegrationManager.Instance.UpdateAnalytics ("Close Panel","Click", "True");
			closePopUp ();
		}
		if (action.Equals ("MissilePack0")) {
			// Packs 0, 1 and 2 pass -2000, -5000 and -9000 cash with 3, 10 and 15 missiles; their
			// analytics labels are numbered 1 to 3.
			Constants.SetTotalCash (-2000);
			topBarUI.TotalCashUI ();
			Constants.SetTotalMissile (3);
			IntegrationManager.Instance.UpdateAnalytics ("MissilePack1 buy","Click", "True");
			closePopUp ();
		}
		if (action.Equals ("MissilePack1")) {
			Constants.SetTotalCash (-5000);
			topBarUI.TotalCashUI ();
			Constants.SetTotalMissile (10);
			IntegrationManager.Instance.UpdateAnalytics ("MissilePack2 buy","Click", "True");
			closePopUp ();
		}
		if (action.Equals ("MissilePack2")) {
			Constants.SetTotalCash (-9000);
			topBarUI.TotalCashUI ();
			Constants.SetTotalMissile (15);
			IntegrationManager.Instance.UpdateAnalytics ("MissilePack3 buy","Click", "True");
			closePopUp ();
		}
		if (action.Equals ("Vehicle_1")) {
			IntegrationManager.Instance.UpdateAnalytics("Vehicle_1 Purchased", "Click", "True");
			// Each vehicle action writes 0 to its VehicleBuy key, passes -1500, -10000, -25000 or
			// -55000 to SetTotalCash, and refreshes the vehicle and top-bar UI.
			PlayerPrefs.SetInt ("VehicleBuy_1", 0);
			Constants.SetTotalCash (-1500);
			FindObjectOfType<VehicleSelection>().VehicleUI();
			topBarUI.TotalCashUI();
			closePopUp ();
		}
		if (action.Equals ("Vehicle_2")) {
			IntegrationManager.Instance.UpdateAnalytics("Vehicle_2 Purchased", "Click", "True");
			PlayerPrefs.SetInt ("VehicleBuy_2", 0);
			Constants.SetTotalCash (-10000);
			FindObjectOfType<VehicleSelection>().VehicleUI();
			topBarUI.TotalCashUI();
			closePopUp ();
		}
		if (action.Equals ("Vehicle_3")) {
			IntegrationManager.Instance.UpdateAnalytics("Vehicle_3 Purchased", "Click", "True");
			PlayerPrefs.SetInt ("VehicleBuy_3", 0);
			Constants.SetTotalCash (-25000);
			FindObjectOfType<VehicleSelection>().VehicleUI();
			topBarUI.TotalCashUI();
			closePopUp ();
		}
		if (action.Equals ("Vehicle_4")) {
			IntegrationManager.Instance.UpdateAnalytics("Vehicle_4 Purchased", "Click", "True");
			PlayerPrefs.SetInt ("VehicleBuy_4", 0);
			Constants.SetTotalCash (-55000);
			FindObjectOfType<VehicleSelection>().VehicleUI();
			topBarUI.TotalCashUI();
			closePopUp ();
		}
		if (action.Equals ("Notification")) {
			IntegrationManager.Instance.UpdateAnalytics ("Notification","Click", "True");
			Constants.SetTotalCash (100);
			topBarUI.TotalCashUI ();
			closePopUp ();
		}
		if (action.Equals ("FreeSpinVideo")) {
			// FreeSpinVideo is the action DailySpinUIController.checkAndSpin sets when cash is
			// under 100.
			IntegrationManager.Instance.ShowUnityAds_RewardedVideo();
			closePopUp();
		}
		if (action.Equals ("IncCash")) {
			Constants.SetTotalCash (100);
			topBarUI.TotalCashUI ();
			closePopUp ();
		}
		if (action.Equals ("playSpin")) {
			// playSpin comes from the spin screen's purchase prompt; checkAndSpin repeats the
			// 100-cash check rather than spending directly.
			FindObjectOfType<DailySpinUIController> ().checkAndSpin ();
			closePopUp ();
		}
		if (action.Equals ("ok")) {
			closePopUp ();
		}
		if (action.Equals ("PolicyYes")) {
			// Saved with SetFloat, so it must be read back with GetFloat.
			PlayerPrefs.SetFloat ("PolicyAgreed", 1);
			closePopUp ();
		}
		if (action.Equals ("FreeCashOk")) {
			Constants.SetTotalCash(100);
			topBarUI.TotalCashUI ();
			closePopUp ();
		}
	}

	void UIUpdate(){
		topBarUI.TotalCashUI ();
	}

	/// <summary>
	/// The object is destroyed 0.2 s after this call and stays in the scene until then, with its
	/// action cleared so a second tap does nothing.
	/// </summary>
	public void closePopUp ()
	{
		action = string.Empty;
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
		Destroy (gameObject, 0.2f);
	}
}

/*
 * The pause panel. Resume sets the time scale back to normal and hides the panel.
 */
using UnityEngine;

public class PauseUI : BaseUI{

	// Use this for initialization
	void Start () {
		if(IntegrationManager.Instance!=null)
			IntegrationManager.Instance.UpdateAnalytics ("PauseScreen ","Click","True");
	}
	
	public void Resume(){
		Time.timeScale = 1.0f;
		gameObject.SetActive (false);
	}
}

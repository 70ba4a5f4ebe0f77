/*
 * Game-over screen. On start it shows a rewarded video through IntegrationManager, stops its own
 * audio when music is off, stops the shared music and logs analytics. showLoadingScreen shows the
 * loading object and calls Home one second later.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameOverUI : BaseUI 
{

	public GameObject ref_loading;
	void Start()
	{
		IntegrationManager.Instance.ShowChartBoost_RewardedVideo ();
		
		if (!Constants.isMusicOn())
		{
			GetComponent<AudioSource>().Stop();
		}
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.StopMusic();
		}
		
		IntegrationManager.Instance.UpdateAnalytics ("GameOver SelectedMission = ", "Click", "True" , Singleton<GameController>.Instance.SelectedMission	);
		IntegrationManager.Instance.UpdateAnalytics ("GameOverUI Screen");
	}
	
	// Update is called once per frame
	void Update () 
	{
		
	}
	
	public void showLoadingScreen()
	{
		// Invoke waits in scaled time, so the time scale is restored first; at a scale of 0 the
		// call to goToHome would never fire.
		Time.timeScale = 1;
		ref_loading.SetActive (true);
		Invoke ("goToHome", 1);
	}
	
	void goToHome() 
	{
		Home ();
	}
}

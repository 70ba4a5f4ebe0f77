/*
 * Backs the quit prompt: it logs the screen at start. Each button plays the click when sound is on
 * and logs its own analytics event. It then quits the application, closes the prompt or opens an
 * external store page.
 */
using UnityEngine;

public class QuitUIController : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
		IntegrationManager.Instance.UpdateAnalytics("Quit Screen");
	}



	#region Button Click Functions-----

	public void YesPressed(){
		if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController!=null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
		IntegrationManager.Instance.UpdateAnalytics("Quit Yes Button", "Click", "True");
		// Application.Quit has no effect inside the Unity editor, so this ends the app only in a
		// built player.
		Application.Quit ();
	}

	public void NoPressed(){
		if (Constants.isSoundOn() && Singleton<GameController>.Instance.soundController!=null)
		{
			Singleton<GameController>.Instance.soundController.ButtonClick();
		}
		// Deactivating its own GameObject hides the prompt, but the rest of this method still
		// runs, so the event is still logged and unused assets are released.
		this.gameObject.SetActive (false);
		IntegrationManager.Instance.UpdateAnalytics("Quit No Button", "Click", "True");
		Resources.UnloadUnusedAssets ();
	}

	public void Game1Pressed()
	{
		if (Constants.isSoundOn () && Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game1");
		IntegrationManager.Instance.UpdateAnalytics("Game1Pressed Button", "Click", "True");
	}

	public void Game2Pressed()
	{
		if (Constants.isSoundOn () && Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game2");			
		IntegrationManager.Instance.UpdateAnalytics("Game2Pressed Button", "Click", "True");
	}

	public void Game3Pressed(){
		if (Constants.isSoundOn () && Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.game3");
		IntegrationManager.Instance.UpdateAnalytics("Game3Pressed Button", "Click", "True");
	}
	#endregion
}

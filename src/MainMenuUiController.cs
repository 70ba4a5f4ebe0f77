/*
 * Runs the main menu. At start it marks the shared GameController as entering from the menu, shows
 * the banner, starts menu music and logs the screen, and it jumps straight to mission selection
 * when the controller says the player came from a completed level. Most button handlers hand a
 * numeric id to one coroutine that plays the click, waits 0.2 s, runs a screen fade on the Fading
 * component attached to the sound controller and then opens the matching panel. The panels are
 * fields on a UIHandler found in the scene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
public class MainMenuUiController : MonoBehaviour {

	public GameObject ExitUI;
	public GameObject SettingsUI;
	public GameObject StoreUI;
	public GameObject popUp;
	public GameObject SpinUI;
    public GameObject freeCashUI;

    private UIHandler uiHandler;

	public GameObject exitBtn;
	public GameObject backBtn;

	// Use this for initialization
	void Start () {
		Singleton<GameController>.Instance.userCameFromMenu = 1;


		// Looked up once here, and every panel switch below depends on it, so a scene without a
		// UIHandler throws at the first switch.
		uiHandler = FindObjectOfType<UIHandler>();
		IntegrationManager.Instance.ShowBanner();
		Singleton<GameController>.Instance.soundController.PlayMainMenuMusic();

		IntegrationManager.Instance.UpdateAnalytics("Main Menu Screen");

		
		// Swapping exit for back gives the same layout as pressing Play (case 0 below).
		if (Singleton<GameController>.Instance.cameFromLevelCompleted == 1) {
			uiHandler.mainMenuPanel.SetActive (false);
			uiHandler.missionSelectionPanel.SetActive (true);
			exitBtn.SetActive (false);
			backBtn.SetActive (true);
		}
    }
    #region Button Click Functions----
    public void Play(){
	StartCoroutine (waitforSound (0));
	}

    public void FreeCashPressed()
    {
        // Each press instantiates another copy, and SetParent with false keeps the prefab's local
        // layout under the store panel rather than its world position.
        GameObject go = Instantiate(freeCashUI);
        go.transform.SetParent(StoreUI.gameObject.transform, false);
    }
    public void settingPressed()
    {
        StartCoroutine(waitforSound(8));
        print("Settings Btn click");
    }

    public void CrossPressed(){
		StartCoroutine (waitforSound (7));
	}
	//---------------------------------
	public void SpinCrossPressed() {

		// Closes the spin panel at once, with no click sound or fade, unlike the button that opens
		// it.
		SpinUI.SetActive (false);
		uiHandler.backSpin.SetActive (false);
	}
	//--------------------------------
	public void SpinPressed() {
		StartCoroutine (waitforSound (1));
	}
	#endregion

	IEnumerator waitforSound(int id)
	{if(Singleton<GameController>.Instance.soundController!=null)
			{
				Singleton<GameController>.Instance.soundController.ButtonClick();
			}
		
		yield return new WaitForSeconds (0.2f);

		// Ids map as follows: 0 goes to mission selection, 1 opens the spin panel, 7 opens the
		// exit prompt with a skippable video and 8 opens settings. Any other id only plays the
		// click.
		switch (id) {
		case 0:
			// Each case enables Fading, resets alpha to 0 and starts the fade with BeginFade(1).
			// It then waits the returned duration and disables the component before swapping
			// panels, so the panel change comes only after the fade has run.
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha=0f;
			float fadeTime=Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
        	yield return new WaitForSeconds(fadeTime);
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;
                

			uiHandler.mainMenuPanel.SetActive (false);
			uiHandler.missionSelectionPanel.SetActive (true);

			exitBtn.SetActive (false);
			backBtn.SetActive (true);

			IntegrationManager.Instance.UpdateAnalytics("Play Button", "Click", "True");
			break;
		case 1:
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha=0f;
			float fadeTime1=Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
        	yield return new WaitForSeconds(fadeTime1);
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;
                

			SpinUI.SetActive (true);

			uiHandler.backSpin.SetActive (true);
            IntegrationManager.Instance.UpdateAnalytics("Spin Button", "Click", "True");
			break;
        case 7:
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha=0f;
			float fadeTime2=Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
        	yield return new WaitForSeconds(fadeTime2);
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;
			ExitUI.SetActive (true);
			IntegrationManager.Instance.ShowUnity_SkipableVideo();
			IntegrationManager.Instance.UpdateAnalytics("Exit Button", "Click", "True");
			break;
        case 8:
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = true;
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().alpha=0f;
			float fadeTime3=Singleton<GameController>.Instance.soundController.GetComponent<Fading>().BeginFade(1);
        	yield return new WaitForSeconds(fadeTime3);
			Singleton<GameController>.Instance.soundController.GetComponent<Fading>().enabled = false;
			SettingsUI.SetActive (true);
			IntegrationManager.Instance.UpdateAnalytics("Settings Button", "Click", "True");
			break;

		default:
			break;
		}
	}

}

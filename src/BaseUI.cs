using UnityEngine;

/// <summary>
/// Base of the in-game end and pause screens.
/// </summary>
public class BaseUI : MonoBehaviour {

	/// <summary>
	/// Restores the time scale first, since the pause screen calls this while time is stopped.
	/// </summary>
	public void Home(){
		Time.timeScale = 1.0f;
		Application.LoadLevel ("MainMenuScene");
	}
}

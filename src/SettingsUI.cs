using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Settings panel: turns music and sound on and off, saved under "Music" and "Sound" (1 on, 0 off)
/// as Constants reads them.
/// </summary>
public class SettingsUI : MonoBehaviour {

	public Text music_lbl;
	public Text sound_lbl;

	void OnEnable () {
		ShowSettings ();
	}

	/// <summary>
	/// Starts or stops the menu music at once.
	/// </summary>
	public void MusicPressed(){
		SoundController soundController = Singleton<GameController>.Instance.soundController;
		if (soundController != null) {
			soundController.ButtonClick ();
		}
		PlayerPrefs.SetInt ("Music", Constants.isMusicOn () ? 0 : 1);
		if (soundController != null) {
			if (Constants.isMusicOn ()) {
				soundController.PlayMainMenuMusic ();
			} else {
				soundController.StopMusic ();
			}
		}
		ShowSettings ();
	}

	public void SoundPressed(){
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.ButtonClick ();
		}
		PlayerPrefs.SetInt ("Sound", Constants.isSoundOn () ? 0 : 1);
		ShowSettings ();
	}

	void ShowSettings(){
		music_lbl.text = "Music: " + (Constants.isMusicOn () ? "ON" : "OFF");
		sound_lbl.text = "Sound: " + (Constants.isSoundOn () ? "ON" : "OFF");
	}
}

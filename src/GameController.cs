using UnityEngine;

/// <summary>
/// Session state shared by all scenes. Reached only through Singleton&lt;GameController&gt;.Instance,
/// which puts it on the persistent "-SingletonManager" object.
/// </summary>
public class GameController : Singleton<GameController> {

	public SoundController soundController;
	public int userCameFromMenu;
	public int cameFromLevelCompleted;
	public bool isGameCompleted;
	/// <summary>
	/// 1-based: mission 1 is stored under the key "Mission_0".
	/// </summary>
	public int SelectedMission = 1;
	public int SelectedLevel = 1;
	public int SelectedVehicle;

	public int GetUnlockLevels(){
		return PlayerPrefs.GetInt ("UnlockLevels", 1);
	}

	/// <summary>
	/// Only raises the unlocked level, so replaying an earlier level keeps the higher one.
	/// </summary>
	public void SetUnlockLevels(){
		int level = Mathf.Min (SelectedLevel + 1, 10);
		if (level > GetUnlockLevels ()) {
			PlayerPrefs.SetInt ("UnlockLevels", level);
		}
	}

	/// <summary>
	/// Opens the mission after SelectedMission (0 means open).
	/// </summary>
	public void MissionUnLock(){
		PlayerPrefs.SetInt ("Mission_" + SelectedMission, 0);
	}
}

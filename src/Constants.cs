using UnityEngine;

/// <summary>
/// Saved totals and settings. The Set calls add a change to the stored value: negative spends,
/// positive grants.
/// </summary>
public static class Constants {

	public static int GetTotalCash(){
		return PlayerPrefs.GetInt ("TotalCash", 0);
	}

	public static void SetTotalCash(int change){
		PlayerPrefs.SetInt ("TotalCash", GetTotalCash () + change);
	}

	public static int GetTotalScore(){
		return PlayerPrefs.GetInt ("TotalScore", 0);
	}

	public static void SetTotalScore(int change){
		PlayerPrefs.SetInt ("TotalScore", GetTotalScore () + change);
	}

	public static void SetTotalMissile(int change){
		PlayerPrefs.SetInt ("TotalMissile", PlayerPrefs.GetInt ("TotalMissile", 0) + change);
	}

	/// <summary>
	/// Music and sound are on (1) until a setting turns them off (0).
	/// </summary>
	public static bool isMusicOn(){
		return PlayerPrefs.GetInt ("Music", 1) == 1;
	}

	public static bool isSoundOn(){
		return PlayerPrefs.GetInt ("Sound", 1) == 1;
	}
}

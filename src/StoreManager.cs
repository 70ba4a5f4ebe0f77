using UnityEngine;

/// <summary>
/// Grants what the store and the spin wheel give out.
/// </summary>
public class StoreManager : MonoBehaviour {

	public int GetTotalSpins(){
		return PlayerPrefs.GetInt ("TotalSpins");
	}

	public void consumeSpin(){
		PlayerPrefs.SetInt ("TotalSpins", GetTotalSpins () - 1);
	}

	public void addSpins(int count){
		PlayerPrefs.SetInt ("TotalSpins", GetTotalSpins () + count);
	}

	public void addCash(int amount){
		Constants.SetTotalCash (amount);
	}

	public void addMissile(int count){
		Constants.SetTotalMissile (count);
	}
}

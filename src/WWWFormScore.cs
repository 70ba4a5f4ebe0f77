/*
 * On start, sends one GET request to a subscribe address and logs only whether it failed.
 */
using UnityEngine;
using System.Collections;
public class WWWFormScore : MonoBehaviour{
	public enum ChooseAccount{
		Melvovel,
		Zennetor,
		Tag,
		Belderix,
		PrireTia,
		Dalnenex,
		Gamebook,
		Velrodex
	}
	string Email ;
	string City ;
	string Name;
	public ChooseAccount Account;
	string highscore_url  = "www.example-games.example/xee/subscribe.php?name=player&email=player@mail.example"+"&city=sampletown";
	string playName = "Player 1";
	int score = -1;

	IEnumerator Start() {
		// With a PlayerGPS value stored, the query is rebuilt from the selected Account name and
		// that escaped value; otherwise the fixed default query goes out.
		if (PlayerPrefs.HasKey ("PlayerGPS")) {
			Email = PlayerPrefs.GetString ("PlayerGPS");

			Name = Account.ToString();
			highscore_url  = "www.example-games.example/xee/subscribe.php?name="+Name+"&email="+WWW.EscapeURL(Email)+"&city="+City;
		}

		// Create a download object
		WWW www = new WWW(highscore_url);

		// Wait until the download is done
		yield return www;

		if(www.error != null) {
			Debug.LogError("Loading Error");
		} else {
			Debug.Log("Success");
		}
	}
}

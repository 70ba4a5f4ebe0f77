/*
 * A cash pickup. When a Player-tagged collider enters its trigger, it plays the cash sound and
 * shows the coin particle. It adds SpecificCarCash both to the round's TotalCashEarn, which
 * LevelCompleteUI counts up later, and to the stored cash. Then it destroys its root object.
 */
using UnityEngine;

public class MoneyPack : MonoBehaviour {

	// Use this for initialization

	UIManager uiManager;
	public int SpecificCarCash;
	void Start () {
		uiManager = FindObjectOfType<UIManager> ();	
	}
	void OnTriggerEnter(Collider coll){
		if (coll.gameObject.tag.Equals ("Player")) {
			if(Singleton<GameController>.Instance.soundController != null){
				Singleton<GameController>.Instance.soundController.CashCollectSound ();
			}
			uiManager.CoinParticle ();
			uiManager.TotalCashEarn = uiManager.TotalCashEarn + SpecificCarCash;
			uiManager.UICollectCash ();
			Constants.SetTotalCash(SpecificCarCash);
			Destroy (transform.root.gameObject);
			print ("Cash Collect");
		}
	}
}

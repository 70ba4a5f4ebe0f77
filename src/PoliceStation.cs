/*
 * A trigger zone. When an Enemy-tagged collider enters, it starts the assigned police car moving
 * and plays a chase voice if the scene has a SoundController.
 */
using UnityEngine;

public class PoliceStation : MonoBehaviour {
	public hoMove policeCar;
	SoundController soundController;
	void Start () {
		soundController = FindObjectOfType<SoundController> ();
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	void OnTriggerEnter(Collider coll)
	{
		// Every enemy that enters calls StartMove again.
		if (coll.gameObject.tag.Equals ("Enemy")) {
			print ("Enemy Here");
			policeCar.StartMove ();
			if (soundController != null) {
				soundController.ChaseVoiceSound ();
			}
		}
	}
}

/*
 * A timed mine that destroys itself after destroyTime seconds. When a Player-tagged collider
 * enters its trigger, the mine deals Damage, disables the car's control scripts, throws the car up
 * with spin and sets off a detached explosion before removing itself.
 */
using UnityEngine;

public class Mine : MonoBehaviour {

	// Use this for initialization

	public GameObject explosionObj;
	public float Damage = 10.0f;
	public float destroyTime = 30.0f;

	void Start () {	
		Destroy (gameObject, destroyTime);
	}

	void OnTriggerEnter(Collider coll)
	{
		if (coll.gameObject.tag.Equals ("Player")) {
			print ("mine collide with player");
			coll.gameObject.transform.root.SendMessage ("TakeDamage", Damage, SendMessageOptions.DontRequireReceiver);


			// Damage is sent first. Even if it destroys the player, Unity defers Destroy to the
			// end of the frame, so the following GetComponent calls still find the components.
			coll.gameObject.transform.root.GetComponent<PlayerController> ().DisableAllScripts ();
			coll.gameObject.transform.root.GetComponent<Rigidbody> ().AddRelativeForce (Vector3.up * 100.0f);
			coll.gameObject.transform.root.GetComponent<Rigidbody> ().AddTorque (Vector3.up*10.0f);

			explosionObj.gameObject.transform.parent=null;
			explosionObj.GetComponent<Detonator>().enabled=true;
			explosionObj.GetComponent<DetonatorForce>().enabled=true;

			Destroy (gameObject);
		}
	}
}

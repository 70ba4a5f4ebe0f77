/*
 * A thrown explosive: on any collision it damages nearby players and sets off a detached explosion
 * effect, unless an enemy is close by.
 */
using UnityEngine;

public class Grenade : MonoBehaviour {

	public GameObject explosionObj;
	float Damage = 10.0f;


	// Use this for initialization
	void Start () {	
	}

	void OnCollisionEnter()
	{
		Collider[] cols= Physics.OverlapSphere (transform.position, 5.0f);

		// The enemy check runs first. A single Enemy collider within 5 units cancels the whole
		// detonation, and the grenade stays alive for its next collision.
		foreach (Collider c in cols) 
			if (c.gameObject.transform.tag.Equals ("Enemy"))
				return;

		foreach (Collider c in cols) 
		{
			if (c.gameObject.transform.tag.Equals ("Player"))

				c.gameObject.transform.root.SendMessage ("TakeDamage", Damage, SendMessageOptions.DontRequireReceiver);
		}

		// Unparenting the explosion keeps it alive after the grenade itself is destroyed.
		explosionObj.gameObject.transform.parent=null;
		explosionObj.GetComponent<Detonator>().enabled=true;
		explosionObj.GetComponent<DetonatorForce>().enabled=true;
		Destroy (gameObject);
	}
}

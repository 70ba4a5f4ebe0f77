using UnityEngine;

public class Heli : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	/// <summary>
	/// Resets the local rotation to zero on all axes.
	/// </summary>
	public void SetRotaion(){
		gameObject.transform.localRotation=Quaternion.Euler(0,0,0);
	}
}

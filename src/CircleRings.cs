/*
 * Gives each ring a random colour and point value when it starts: red is worth 150, green 200,
 * blue 250 and cyan 300.
 */
using UnityEngine;

public class CircleRings : MonoBehaviour {

	[HideInInspector]
	public int RingPointsCounter;


	// Use this for initialization
	void Start () {
		// The integer Random.Range excludes its upper bound, so temprand is 0 to 3 and exactly one
		// branch matches.
		int temprand = Random.Range (0, 4);

		if (temprand == 0) {
			GetComponent<MeshRenderer>().materials[0].color = Color.red;
			RingPointsCounter=150;
		
		}
		else if(temprand == 1){
			GetComponent<MeshRenderer>().materials[0].color = Color.green;
			RingPointsCounter=200;
			
		}
		else if(temprand == 2){
			GetComponent<MeshRenderer>().materials[0].color = Color.blue;
			RingPointsCounter=250;
			
		}
		else if(temprand == 3){
			GetComponent<MeshRenderer>().materials[0].color = Color.cyan;
			RingPointsCounter=300;
			
		}

	
	}
	

}

using UnityEngine;

/// <summary>
/// Keeps this object facing the target every frame, for example a health bar facing the camera.
/// </summary>
public class FollowSlider : MonoBehaviour {

	public Transform target;

	// Update is called once per frame
	void Update () {
		transform.LookAt (target);
	}
}

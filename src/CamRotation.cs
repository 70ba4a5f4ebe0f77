using UnityEngine;

/// <summary>
/// Holds orbit settings; its Start and Update are empty, so these fields have no effect here.
/// </summary>
public class CamRotation : MonoBehaviour {
	public Transform center;
	public Vector3 axis = Vector3.up;
	public Vector3 desiredPosition;
	public float radius = 2.0f;
	public float radiusSpeed = 0.5f;
	public float rotationSpeed = 80.0f;

	GameObject cube;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {

	}
}

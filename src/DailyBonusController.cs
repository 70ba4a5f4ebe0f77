using UnityEngine;
using System.Collections;

/// <summary>
/// The spin wheel: draws a prize by its chance and turns the wheel onto it.
/// </summary>
public class DailyBonusController : MonoBehaviour {

	/// <summary>
	/// IDs 1 to 8 as DailySpinUIController rewards them; the chances add up to 100. A wheel
	/// rotation of -Angle on z puts the item under the pointer.
	/// </summary>
	public BonusItem[] BonusItems;
	public Transform wheel;
	public float spinDuration = 4f;
	public int turns = 5;
	DailySpinUIController spinUIController;

	void Start () {
		spinUIController = FindObjectOfType<DailySpinUIController> ();
	}

	/// <summary>
	/// val is true for the free spin and false for a paid one; it is passed on to spinComplete.
	/// </summary>
	public void ChoiceRandom(bool val){
		// ProbabilityController sorts BonusItems in place, and the index refers to that order.
		int index = ProbabilityController.ChoiceRandom (BonusItems);
		StartCoroutine (Spin (BonusItems [index], val));
	}

	IEnumerator Spin(BonusItem item, bool val)
	{
		// Taken modulo 360 so every spin makes the full turns, whatever the last spin left.
		float startAngle = wheel.localEulerAngles.z % 360f;
		float endAngle = -(360f * turns + item.Angle);
		float time = 0f;
		while (time < spinDuration) {
			time += Time.deltaTime;
			float t = Mathf.Clamp01 (time / spinDuration);
			// Eases out so the wheel slows down before it stops.
			t = 1f - (1f - t) * (1f - t);
			wheel.localEulerAngles = new Vector3 (0f, 0f, Mathf.Lerp (startAngle, endAngle, t));
			yield return null;
		}
		spinUIController.spinComplete (item.ID, val);
	}
}

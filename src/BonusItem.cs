/*
 * Holds one bonus entry's ID, angle and chance in percent; entries compare by chance, and Percent
 * scales 0–100 to 0–1.
 */
using UnityEngine;

[System.Serializable]
public class BonusItem : System.IComparable {
	public int ID;
    [Range(0f, 100f)]
    public float ProbabilityPercent;
	public float Angle;

    public float Percent => ProbabilityPercent / 100f;

    public int CompareTo(object obj)
    {
        return Percent.CompareTo(((BonusItem)obj).Percent);
    }

}

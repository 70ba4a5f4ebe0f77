/*
 * Static values shared across scenes, with the lap count starting at three.
 */
using UnityEngine;

public static class Const{

	public static int NoOfOpponents;

    public static Vector3 positionCar;

    public static int position;

	public static int NoOfLaps = 3;
}

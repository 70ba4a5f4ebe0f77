using UnityEngine;

/// <summary>
/// The menu's panels and back buttons, switched by the menu screens.
/// </summary>
public class UIHandler : MonoBehaviour {

	public GameObject mainMenuPanel;
	public GameObject missionSelectionPanel;
	public GameObject vehicleSelectionPanel;
	public GameObject missileScreenUI;

	public GameObject backSpin;
	public GameObject backExitBtn;
	public GameObject backMissionSelectionBtn;
	public GameObject backVehicleScreenBtn;
	public GameObject backMissileScreenBtn;
}

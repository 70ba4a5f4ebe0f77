/*
 * Sets up a gameplay level and hands out its enemies in waves. Awake reads the selected level,
 * mission and vehicle from the GameController singleton. It loads that level's five enemy counts
 * into a MissionProgression, spawns the first wave at the mission's enemy waypoint and places the
 * player's car at waypoint 0. GenerateEnemy acts only while enemyWaveCount is zero. Each time it
 * spawns the whole remaining count of the first type in A to E that is not yet used up. When all
 * five are used up it shows the ending message and calls LevelCompleted five seconds later. Start
 * finds the UIManager, starts the music and sets the skybox and light for the mission.
 */
using System.Collections.Generic;
using UnityEngine;
public class GameSceneController : MonoBehaviour {
	
	[SerializeField]
	public int[] TotalNoOfEnemiesInEachLevel;
	[SerializeField]
	public int[] TotalTimeToCompleteLevel;
    List<Transform> WayPointList;
    public RCCAIWaypointsContainer rccWayPointContainer;
    RCCAICarController rccAICarController;
    public GameObject EnemyPrefab;
    /// <summary>
    /// One entry per level, indexed by levelNo.
    /// </summary>
    public MissionProgression[] MP;
	GameObject enemyObj;
	public int enemyWaveCount;
	[HideInInspector]public UIManager uiManager;
	private int levelNo;
	public Material[] skyboxList;
	public Light directionalLight;
	public Color32[] lightList;
	public Transform[] MissionWisePlayerPosition;
	/// <summary>
	/// Waypoint index for each mission, read with SelectedMission minus one.
	/// </summary>
	public int[] MissionWiseEnemyPosition;
	public PathManager pathManager;
	public GameObject[] PlayerList;
	[System.Serializable]
	public class MissionProgression{
		public int A;
		public int B;
		public int C,D,E;
		private int a_val, b_val, c_val,d_val,e_val;
		public void SetA(int val){
			a_val += val;
		}
		public int GetA(){
			return a_val;
		}
		public void SetB(int val){
			b_val += val;
		}
		public int GetB(){
			return b_val;
		}
		public void SetC(int val){
			c_val += val;
		}
		public int GetC(){
			return c_val;
		}
		public void SetD(int val){
			d_val += val;
		}
		public int GetD(){
			return d_val;
		}
		public void SetE(int val){
			e_val += val;
		}
		public int GetE(){
			return e_val;
		}

	}
	void Awake () {
		levelNo = 0;		
		// The order matters. WayPointList must be filled before EnemyInstantiate reads it, and
		// SetEnemyValue must set levelNo before GenerateEnemy indexes MP.
		WayPointList = rccWayPointContainer.waypoints;
		SetEnemyValue ();
		GenerateEnemy(EnemySpowningPoint());
		PlayerInitialize ();
	}
	void Start(){
		uiManager = FindObjectOfType<UIManager> ();
		if (Singleton<GameController>.Instance.soundController != null) {
			Singleton<GameController>.Instance.soundController.PlayIngameMusic ();
		}
		SetEnvironment ();
	}
	int EnemySpowningPoint(){
		// SelectedMission is 1-based, so mission 1 reads element 0.
		int wayPointIndex = MissionWiseEnemyPosition [Singleton<GameController>.Instance.SelectedMission - 1];
		print ("wayPointIndex return "+wayPointIndex);
		return wayPointIndex;
	}
	void PlayerInitialize(){
		int selectedCarObj = Singleton<GameController>.Instance.SelectedVehicle;
		// The player always starts at waypoint 0, whatever waypoint the enemies spawn at.
		Transform point = rccWayPointContainer.waypoints [0].transform;
		GameObject car = Instantiate(PlayerList[selectedCarObj].gameObject);
		car.transform.position = point.position;
		car.transform.localEulerAngles = point.localEulerAngles;
	}
    public int GetTotalTargetTokill() {
	
		return TotalNoOfEnemiesInEachLevel[levelNo];
    }
	public int GetTotalTimeTokill() {
		return TotalTimeToCompleteLevel[levelNo];
	}
	void SetEnemyValue() {
		// SetEnemyValue adds the configured counts onto the running totals rather than setting
		// them.
		levelNo = Singleton<GameController>.Instance.SelectedLevel-1;
		print ("Wave NO "+levelNo);
		MP [levelNo].SetA (MP [levelNo].A);
		MP [levelNo].SetB (MP [levelNo].B);
		MP [levelNo].SetC (MP [levelNo].C);
		MP [levelNo].SetD (MP [levelNo].D);
		MP [levelNo].SetE (MP [levelNo].E);
	}
		
    public void GenerateEnemy (int wayPointIndex){
		print ("wayPointIndex "+wayPointIndex);
		
		// While a wave is still counted, the call does nothing. Take A = 3 and B = 2: the first
		// call spawns 3 of type A and A's total drops to 0. Once enemyWaveCount is back to zero,
		// the next call spawns 2 of type B.
		if (enemyWaveCount == 0) {
			int diffToGenerate = 0;
			if (MP [levelNo].GetA () != 0) {
				diffToGenerate = MP [levelNo].GetA ();
				   
				int numInt = EnemyInstantiate (diffToGenerate, wayPointIndex, "A");
				MP [levelNo].SetA (-numInt);
				enemyWaveCount = numInt;

			} else if (MP [levelNo].GetB () != 0) {
				diffToGenerate = MP [levelNo].GetB ();


				int numInt = EnemyInstantiate (diffToGenerate, wayPointIndex, "B");
				MP [levelNo].SetB (-numInt);
				enemyWaveCount = numInt;
							

			} else if (MP [levelNo].GetC () != 0) {
				diffToGenerate = MP [levelNo].GetC ();


				int numInt = EnemyInstantiate (diffToGenerate, wayPointIndex, "C");
				MP [levelNo].SetC (-numInt);
				enemyWaveCount = numInt;

			} else if (MP [levelNo].GetD () != 0) {
				diffToGenerate = MP [levelNo].GetD ();
				int numInt = EnemyInstantiate (diffToGenerate, wayPointIndex, "D");
				MP [levelNo].SetD (-numInt);
				enemyWaveCount = numInt;	

			} else if (MP [levelNo].GetE () != 0) {
				diffToGenerate = MP [levelNo].GetE ();
				int numInt = EnemyInstantiate (diffToGenerate, wayPointIndex, "E");
				MP [levelNo].SetE (-numInt);
				enemyWaveCount = numInt;	

			} else {
				print ("Level Complete");
				uiManager.EndingMsg ("All Suspects are Apprehended!");
				Singleton<GameController>.Instance.isGameCompleted = true;
				Invoke ("LevelCompleted", 5f);
			}
		}
   }
    void LevelCompleted (){
		uiManager.GameCompleted ();
	}
	int EnemyInstantiate (int numEnemy,int wayPointIndex,string enemyType){
		int createEnemy = 0;
		int leftOverToGenerate = 0;
		print ("diffToGenerate "+leftOverToGenerate);

		// Every enemy in a wave gets the same waypoint's position and rotation, and its AI starts
		// from that waypoint. Each is tagged "Enemy", the tag that Grenade and PoliceStation check
		// for. The method returns numEnemy, or 0 when numEnemy is zero or negative.
		for (int i = 0; i < numEnemy; ++i) {
			enemyObj = Instantiate (EnemyPrefab, Vector3.zero, Quaternion.identity);
			rccAICarController = enemyObj.GetComponent<RCCAICarController> ();
			enemyObj.transform.position = WayPointList [wayPointIndex].transform.position;
			enemyObj.transform.localEulerAngles = WayPointList [wayPointIndex].transform.localEulerAngles;
			rccAICarController.currentWaypoint = wayPointIndex;
			enemyObj.transform.tag = "Enemy";
			enemyObj.GetComponent<EnemyController> ().SetBehavior (enemyType);
			createEnemy++;

		}
		return createEnemy;
	}
	void SetEnvironment(){
		// The skybox and the light colour use the same 1-based mission index as the enemy
		// waypoint.
		RenderSettings.skybox = skyboxList [Singleton<GameController>.Instance.SelectedMission-1];
		directionalLight.color = lightList [Singleton<GameController>.Instance.SelectedMission-1];
	}
}

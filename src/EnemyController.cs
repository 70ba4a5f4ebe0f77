/*
 * Runs one enemy according to its EnemyType. Start fills health, sets the weapon, vehicle texture,
 * attack range and fire rate for the type, picks a random skin and finds the player. Each frame
 * the player is in range, Update steps a counter through CanFire, which fires once the counter
 * passes fireRate. Gun and missile types shoot through a WeaponLauncher after 0.4 s; grenade and
 * mine types throw a physics prefab through Shoot after 1.2 s. TakeDamage lowers health and, at
 * zero or below, enables Destroyer once.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class EnemyController : MonoBehaviour {
	public Animator enemyAnimator;
	public GameObject Enemy;
	public GameObject Player;
	public WeaponLauncher[] weaponLauncher;
	private bool isAlert;
	public int startingHealth=100;
	public int currentHealth;

	public Image healthSlider;
	private bool isDead;
	public GameObject enemyCollider;
	public EnemyType selectedType;

	public GameObject enemyPanel;

	public GameObject rifle;

	public GameObject rocket;

	private int weaponLauncherIndex;
	private int distanceToAttach;

	private int fireRate;
	public GameObject minePrefab;
	public GameObject grenadePrefab;
	public GameObject enemyHandPos;
	private bool animationType;



	public Texture [] vehicleTextures;
	public Texture [] enemyTextures;
	public GameObject enemyModel; 

	public Destroyer destroyer;
	private int canFire;
	private int indexx;
	private int force;
	public enum EnemyType
	{
		None,
		EnemyWithCar,
		EnemyWithGun,
		EnemyWithMissile,
		EnemyWithGrenade,
		EnemyWithMine
	}


	void Start () {
		InitializeHealth ();	

		// selectedType is read only here, so SetBehavior changes weapons only if it is called
		// before Start.
		InitIalizeEnemyBehavior ();
		InitializeCarsOrEnemyTextures ();
		Player = FindObjectOfType<PlayerController> ().gameObject;
		destroyer = gameObject.GetComponent<Destroyer> ();
		

	}


	void InitializeCarsOrEnemyTextures () {
		
		// This writes the texture of material slot 2 only. Because the upper bound is exclusive,
		// any entry of enemyTextures can be picked.
		enemyModel.GetComponent<SkinnedMeshRenderer> ().materials[2].mainTexture = enemyTextures [UnityEngine.Random.Range (0, enemyTextures.Length)];
	}

	/// <summary>
	/// This writes destroyer.CashPrice, so destroyer must already be assigned, in the Inspector or
	/// by Start. Any value other than "A" to "E" leaves both the type and the price unchanged.
	/// </summary>
	public void SetBehavior(string val){
		if (val == "A") {
						selectedType = EnemyType.EnemyWithCar;
						destroyer.CashPrice = 100;
				} else if (val == "B") {
						selectedType = EnemyType.EnemyWithGun;
						destroyer.CashPrice = 200;
				} else if (val == "C") {
						selectedType = EnemyType.EnemyWithMissile;
						destroyer.CashPrice = 300;
				} else if (val == "D") {
						selectedType = EnemyType.EnemyWithGrenade;
						destroyer.CashPrice = 400;
				} else if (val == "E") {
						selectedType = EnemyType.EnemyWithMine;
						destroyer.CashPrice = 500;
				}
				
			
	}

	void InitIalizeEnemyBehavior () {

		if (selectedType == EnemyType.EnemyWithCar) {

			enemyPanel.SetActive (false);
			//set vehicle texture
			enemyCollider.gameObject.GetComponent<MeshRenderer>().material.mainTexture =  vehicleTextures[0];

		} else if (selectedType == EnemyType.EnemyWithGun) {
			enemyPanel.SetActive(true);

			rifle.SetActive(true);
			rocket.SetActive(false);
			weaponLauncherIndex=0;
			distanceToAttach = 80;

			fireRate =50;
			animationType = true;

			enemyCollider.gameObject.GetComponent<MeshRenderer>().material.mainTexture =  vehicleTextures[1];
			//set vehicle texture

		} else if (selectedType == EnemyType.EnemyWithMissile) {
			enemyPanel.SetActive(true);
			rifle.SetActive(false);
			rocket.SetActive(true);
			weaponLauncherIndex =  1;
		
			distanceToAttach = 80;
			fireRate =50;
			animationType = true;
			enemyCollider.gameObject.GetComponent<MeshRenderer>().material.mainTexture =  vehicleTextures[2];
		} else if (selectedType == EnemyType.EnemyWithGrenade) {
			enemyPanel.SetActive(true);
			rifle.SetActive(false);
			rocket.SetActive(false);
			weaponLauncherIndex =  1;
			
			distanceToAttach = 50;

			fireRate =200;

			animationType = false;
			enemyCollider.gameObject.GetComponent<MeshRenderer>().material.mainTexture =  vehicleTextures[3];
		} else if (selectedType == EnemyType.EnemyWithMine) {
			enemyPanel.SetActive(true);
			rifle.SetActive(false);
			rocket.SetActive(false);
			// Index 2 makes Shoot throw minePrefab with force 100. Index 1 on the grenade type
			// gives grenadePrefab with force 250.
			weaponLauncherIndex =  2	;
			
			distanceToAttach = 50;
			fireRate =200;

		
			animationType = false;
			enemyCollider.gameObject.GetComponent<MeshRenderer>().material.mainTexture =  vehicleTextures[4];
		}
	}
	void InitializeHealth(){
		currentHealth = startingHealth;
		// The fill assumes a maximum of 100: health 60 shows 0.6 whatever startingHealth is.
		healthSlider.fillAmount = currentHealth / 100f;
	}

	// Update is called once per frame
	void Update () {
		// Once the player is gone, the controller disables itself and stops all checks.
		if (Player.gameObject == null) {
			gameObject.GetComponent<EnemyController>().enabled = false;
			return;
		}
		if (selectedType == EnemyType.EnemyWithGun || selectedType == EnemyType.EnemyWithMissile) {
			float distance = Vector3.Distance (Player.transform.position, transform.position);
		

			// distanceToAttach is 80 for gun and missile enemies and 50 for grenade and mine
			// enemies.
			if (distance < distanceToAttach) {
				enemyAnimator.SetBool ("FireReady", false);
				enemyAnimator.SetBool ("Fire", true);
				CanFire (weaponLauncherIndex);
				Enemy.transform.LookAt (Player.transform);
				
			}
		}

		if (selectedType == EnemyType.EnemyWithGrenade || selectedType == EnemyType.EnemyWithMine) {
			float distance = Vector3.Distance (Player.transform.position, transform.position);
			
			if (distance < distanceToAttach) {
				
				enemyAnimator.SetBool ("FireReady", true);
				CanFire (weaponLauncherIndex);
				
				Enemy.transform.LookAt (Player.transform);
			}
		}
	}

	void goFire(){
		weaponLauncher[indexx].Shoot ();
	}
	/// <summary>
	/// The counter goes up once per call, which is once per frame in range. With fireRate 50 the
	/// 51st call fires, so at 60 fps that is about 0.85 s, and the interval changes with frame
	/// rate.
	/// </summary>
	public void CanFire(int index){
		canFire ++;
		indexx = index;
		if (canFire > fireRate) {
			canFire =0;
			enemyAnimator.SetTrigger("canFire");

			if(animationType)
				Invoke("goFire",0.4f);
			else
				Invoke("Shoot",1.2f);
			print("Shoot");
		}

	
	}

	public void Shoot(){

		GameObject grenade = grenadePrefab;


				if (indexx == 1) {
						grenade = grenadePrefab;
						force = 250;

				} else if (indexx == 2) {
						grenade = minePrefab;
						force = 100;

		} 
		
		// The projectile spawns 2 units above the hand and does not collide with the enemy's own
		// collider.
		GameObject bullet = Instantiate (grenade, new Vector3 (enemyHandPos.transform.position.x, enemyHandPos.transform.position.y+2, enemyHandPos.transform.position.z), Enemy.transform.localRotation);	
		Physics.IgnoreCollision(bullet.GetComponent<BoxCollider>(), enemyCollider.GetComponent<BoxCollider>());
		// The direction is not normalized, so the push grows with distance: a player 20 units away
		// at force 250 gets a force of magnitude 5000.
		bullet.GetComponent<Rigidbody> ().AddForce ((Player.transform.position - Enemy.transform.position) * force); 
				
		
	}
	public void TakeDamage(int amount){
	// isDead blocks further damage, and together with the check below it makes Destroyer and the
	// voice sound trigger only once.
	if (!isDead) {
			currentHealth-= amount;
			healthSlider.fillAmount = currentHealth / 100f;

		}

		if(currentHealth<=0 && !isDead){
			isDead= true;
			gameObject.GetComponent<Destroyer>().enabled = true;
			
			if (Singleton<GameController>.Instance.soundController != null)
			{
				Singleton<GameController>.Instance.soundController.VoiceSound();
			}
		}
	}
}

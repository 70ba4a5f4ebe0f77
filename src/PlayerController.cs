/*
 * Health and reset point for the player's car. Start takes the health bar from UIManager and fills
 * health to startingHealth. TakeDamage lowers health and the bar, and at zero or below it calls
 * GameOver once and destroys the car. The component remembers the last ResetPlayerPos trigger the
 * car passed through, and RefreshClicked moves the car back onto it.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
public class PlayerController : MonoBehaviour {

	public WeaponLauncher[] weaponLauncher;

	public int startingHealth = 100;
	public int currentHealth;
	public Scrollbar healthSlider;
	bool isDead;
	public RCCCarControllerV2 rccCarController;
    public RCCCarCameraConfig rccCarCameraConfig;
    public WeaponController weaponController;
	GameObject resetPosList;
	private UIManager uiManager;
	void Awake () {
	
	}
    void Start()
    {
        uiManager = FindObjectOfType<UIManager>();
		healthSlider = uiManager.playerHealthSlider;
        InitializeHealth ();
		// Until the car touches a reset trigger, the reset point is the car itself, so
		// RefreshClicked leaves it where it is.
		resetPosList = this.gameObject;
    }
    void InitializeHealth()
    {
        currentHealth = startingHealth;
        // Dividing by 100.0f keeps the fraction, so a health of 75 gives a bar size of 0.75.
        healthSlider.size = (currentHealth / 100.0f);
    }

    void InitializePlayerResetPosition() {
    }

    public void TakeDamage(int amount)
	{
		print ("missile Damage");


		// isDead makes GameOver fire only once. With 10 health, a hit of 15 leaves -5 and a bar
		// size of -0.05, then triggers game over.
		if (!isDead) 
		{
			currentHealth -= amount;
			healthSlider.size = (currentHealth / 100.0f);
		}

		if (currentHealth <= 0  && !isDead) 
		{
			isDead = true;
			uiManager.GameOver();
			Destroy (this.gameObject);
		}
	}

    public void DisableAllScripts()
    {
        rccCarController.enabled = false;
        rccCarCameraConfig.enabled = false;
        weaponController.enabled=false;

        // Mass is set to 100 before the push, so the upward impulse of 12 changes the velocity by
        // only 0.12.
        gameObject.GetComponent<Rigidbody>().mass = 100.0f;
        gameObject.GetComponent<Rigidbody> ().velocity = Vector3.zero;
        gameObject.GetComponent<Rigidbody> ().angularVelocity = Vector3.zero;
        gameObject.GetComponent<Rigidbody> ().AddForce(0.0f, 12.0f, 0.0f,ForceMode.Impulse);
        gameObject.GetComponent<Rigidbody>().AddTorque(0.0f, 0.0f, 640.0f);

        gameObject.GetComponent<PlayerController>().enabled=false;
    }



		void OnTriggerEnter(Collider coll)
		{
			if (coll.gameObject.tag.Equals ("ResetPlayerPos")) {
				// Only the most recent ResetPlayerPos trigger is kept.
				resetPosList = coll.gameObject;
			}
		}
	public void RefreshClicked(){
		this.gameObject.transform.localPosition = new Vector3(resetPosList.transform.localPosition.x, resetPosList.transform.localPosition.y, resetPosList.transform.localPosition.z);
		this.gameObject.transform.localEulerAngles = new Vector3(resetPosList.transform.localEulerAngles.x, resetPosList.transform.localEulerAngles.y, resetPosList.transform.localEulerAngles.z);
	   }
	}

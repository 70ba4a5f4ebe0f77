/*
 * Keeps one persistent instance that, each frame, measures the time since the LastSpin moment in
 * PlayerPrefs and decides whether a free spin is open. CheckforDayNew parses the stored DateTime
 * binary string into difference, and CheckatStart reads it, so Update calls them in that order.
 * Later copies destroy their GameObject because the static flag is already set.
 */
using UnityEngine;
using System;

public class DailySpinManager : MonoBehaviour
{

	public int currentDay = 1;
	public bool isClaimed;
	public bool isSpinAvailable;
	DateTime currentDate;
	DateTime oldDate;
	TimeSpan difference;


	#region SingleTon
	static bool isCreated = false;

	void Awake()
	{
		if (!isCreated)
		{
			isCreated = true;
			DontDestroyOnLoad(this);
			CheckforDayNew ();
		}
		else
			Destroy(this.gameObject);
	}
	#endregion


	void Start()
	{
		CheckatStart ();
	}
	public void  CheckatStart()
	{
		if (!PlayerPrefs.HasKey("LastSpin"))
		{
			PlayerPrefs.SetString("LastSpin", System.DateTime.Now.ToBinary().ToString());
			isSpinAvailable = true;

		}
		else if (difference.TotalHours >= 23)
		{
			// At least 23 hours must pass, so a spin stamped at 20:00 opens again at 19:00 the
			// next day.
			isSpinAvailable = true;
		}
		else
		{
			isSpinAvailable = false;
		}

		// Until the SpinAvailable key exists, the spin stays open regardless of time; rewardOK
		// writes that key.
		if (!PlayerPrefs.HasKey ("SpinAvailable")) {
			isSpinAvailable = true;
		}
	}

	void Update(){
		CheckforDayNew ();
		CheckatStart ();
	}

	public int hours(){
		
		// These return parts of the elapsed span, not the time left; after 25 hours, hours() gives
		// 1 because whole days are dropped.
		return difference.Hours;
	}

	public int Min(){
		return difference.Minutes;
	}

	public int Sec(){
		return difference.Seconds;
	}


	public void CheckforDayNew()
	{
		if (!PlayerPrefs.HasKey("LastSpin"))
		{

			PlayerPrefs.SetString("LastSpin", System.DateTime.Now.ToBinary().ToString());
		}
		currentDate = System.DateTime.Now;
		long temp = System.Convert.ToInt64(PlayerPrefs.GetString("LastSpin"));
		System.DateTime oldDate = System.DateTime.FromBinary(temp);
		difference = currentDate.Subtract(oldDate);

	}

	void checkForDay(){
    }

	void initialize()
	{

        currentDay = PlayerPrefs.GetInt("DailyLoginDay", 1);
		
		if (PlayerPrefs.GetInt("DailyLoginDay" + currentDay + "isClaimed", 0) == 0)
			isClaimed = false;
		else
			isClaimed = true;
    }



	public void UpdateNextDay()
	{
        consumeTodaysBonus();
        currentDay = PlayerPrefs.GetInt("DailyLoginDay", 1);
        currentDay++;
		PlayerPrefs.SetInt("DailyLoginDay", currentDay);
		PlayerPrefs.SetString("DailyLoginTime", System.DateTime.Now.ToBinary().ToString());

	}


	public void consumeTodaysBonus()
	{

        PlayerPrefs.SetInt("DailyLoginDay" + currentDay + "isClaimed", 1);
        isClaimed = true;


    }
}

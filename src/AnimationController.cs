/*
 * Plays an intro cutscene as a chain of timed Invoke calls. Start runs Scene1Play when
 * userCameFromMenu is 1; otherwise it goes straight to StopAnimation. Each scene switches to the
 * next camera in CamList and plays its voice clip, then queues a fade-in and the next scene one
 * second later. The next scene cancels any fade-in still pending and queues a fade-out.
 * StopAnimation ends the chain, hides this object and shows the gameplay panel.
 */
using UnityEngine;
using UnityStandardAssets.Utility;

public class AnimationController : MonoBehaviour 
{
	public SmoothFollow smoothFollow;
	public Animator camAnimator;
	public hoMove policeChaseCar;
	public hoMove AICar;

	public ScreenFaderSB screenFader ;
	public GameObject[] CamList;
	public GameObject GamePlay_Panel;
	private void Awake()
	{
		if(Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.AnimMusic();
		}
	}

	private void CheckUserCameFromMenu()
	{
		if(Singleton<GameController>.Instance.userCameFromMenu == 1) {
			Scene1Play();
		}else{
			StopAnimation();
		}
	}
	void Start()
	{
		CheckUserCameFromMenu ();
	}
	
	
	void Scene1Play () {
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.AnimVoiceSound(0);
		}
		CamList [0].SetActive (true);
       


		// The fade-in runs at 4 s, one second before the camera cut queued for 5 s.
		Invoke("fadeIn", 4f);
		Invoke("Scene2Play", 5f);


	}

	void Scene2Play()
	{
		Invoke("fadeOut", 1f);
		CancelInvoke("fadeIn");


		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.AnimVoiceSound(1);
		}

		AICar.speed =50;
		CamList [0].SetActive (false);
		CamList [1].SetActive (true);

		Invoke("fadeIn", 4f);
		Invoke("Scene3Play", 5f);
		
	}

	void Scene3Play()
	{
		policeChaseCar.StartMove();
		Invoke("fadeOut", 1f);
		CancelInvoke("fadeIn");
		CamList [1].SetActive (false);
		CamList [2].SetActive (true);
		if (Singleton<GameController>.Instance.soundController != null)
		{
			Singleton<GameController>.Instance.soundController.AnimVoiceSound(2);
		}


		// The last shot runs longer: it fades at 7 s and ends at 8 s.
		Invoke("fadeIn", 7f);
		Invoke("StopAnimation", 8f);
		
	}

	void StopAnimation()
	{
		// Cancels the pending Invokes first, so skipping stops the chain and the fadeOut queued
		// next still uncovers the screen.
		CancelInvoke();
		Invoke("fadeOut", 1f);

		
		gameObject.SetActive(false);
		GamePlay_Panel.SetActive (true);
	}

	void fadeIn()
	{
		screenFader.IsFadeIn = true;
		screenFader.FadeIn ();
	}
	void fadeOut(){
		screenFader.IsFadeOut = true;
		screenFader.FadeOut ();
		// Removing any other queued fadeOut keeps a second fade-out from running, such as one
		// StopAnimation queues shortly after a scene's own.
		CancelInvoke ("fadeOut");
	}

	/// <summary>
	/// Fades at once and ends one second later; StopAnimation's CancelInvoke then drops the scene
	/// timers still waiting.
	/// </summary>
	public void SkipToPlay(){
		fadeIn ();
		Invoke("StopAnimation", 1f);
	}
}

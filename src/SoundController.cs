/*
 * Holds the game's audio clips and three sources and plays them on request. Effects are gated by
 * the sound setting and music by the music setting in Constants. A static flag keeps the first
 * instance alive across scene loads and registers it on GameController, which is how the menu
 * controllers reach it.
 */
using UnityEngine;

public class SoundController : MonoBehaviour {

	public AudioClip buttonClickClip;
	public AudioClip mainMenuBg;
	public AudioClip ingameBg;
	public AudioClip coinClip;
	public AudioClip winningSound;
	public AudioClip LossingSound;
	public AudioClip cashCollect;

	public AudioSource audioMainMenu,audioIngame,audioOthers;
	public AudioClip[] signal;
	public AudioClip[] voiceList; 
	public  AudioClip[] AnimVoicesList;
	public AudioClip AnimBGMusic;

	static  private bool isCreated = false;
	
	void Awake ()
	{
		// Later copies, such as one in a scene that is loaded again, destroy their whole
		// GameObject, so only the registered instance plays.
		if (!isCreated) 
		{
			isCreated = true;
			DontDestroyOnLoad (this);
			Singleton<GameController>.Instance.soundController=this;
		} 
		else 
		{
			Destroy (gameObject);
		}
	}
		
	/// <summary>
	/// Stops the current tracks only when music is on, whereas PlayIngameMusic stops them even when
	/// music is off.
	/// </summary>
	public void PlayMainMenuMusic(){
		if (Constants.isMusicOn()) {
			StopMusic ();
			audioMainMenu.Play ();
		}
	}
		
	public void PlayIngameMusic(){
		StopMusic ();
		if (Constants.isMusicOn()) {
			audioIngame.Play ();
		}
	}
	
	private void DelayMusic(){
		if (Constants.isMusicOn ()) {
			StopMusic ();
			audioIngame.Play ();
		}
	}
	
	public void StopMusic(){
		audioMainMenu.Stop();
		audioIngame.Stop();
		audioOthers.Stop();
	}
	
	public void ButtonClick(){
		if (Constants.isSoundOn()) {
			// PlayOneShot layers the click at 0.3 volume over the menu track without interrupting
			// it.
			audioMainMenu.PlayOneShot(buttonClickClip, 0.3f);	
		}
	}
	
	public void SignalClick(AudioClip clip){
		if (Constants.isSoundOn()) {
			audioIngame.PlayOneShot (clip);
		}
	}
	
	public void ScoreCounterSound(){
		if (Constants.isSoundOn()) {
			audioOthers.Play();
		}
	}
	
	public void CashCollectSound(){
		if (Constants.isSoundOn()) {
			audioIngame.PlayOneShot (cashCollect);	
		}		
	}
	
	public void VoiceSound(){
		if(Constants.isSoundOn())
		{
			// Random.Range with int bounds excludes the maximum, so any clip can be picked, and an
			// empty list throws.
			audioIngame.PlayOneShot(voiceList [Random.Range (0, voiceList.Length)]);
		}
	}

	public void ChaseVoiceSound(){
		if(Constants.isSoundOn())
		{
			// Starting at 1 leaves out the first voice clip, which only VoiceSound can play. This
			// needs at least two clips in voiceList.
			audioIngame.PlayOneShot(voiceList [Random.Range (1, voiceList.Length)]);
		}
	}
	public void AnimVoiceSound( int index)
	{
		if(Constants.isSoundOn())
		{
			audioIngame.PlayOneShot(AnimVoicesList[index]);
		}
	}
	public void AnimMusic(){
		if(Constants.isSoundOn())
		{
			audioIngame.PlayOneShot(AnimBGMusic);
		}
	}
	public void GameWinningSound(){
		if(Constants.isSoundOn())
		{
			audioIngame.PlayOneShot(winningSound);
		}
	}
	public void GameLossingSound(){
		if(Constants.isSoundOn())
		{
			audioIngame.PlayOneShot(LossingSound);
		}
	}
}

using UnityEngine;

/// <summary>
/// Draws a full-screen texture whose alpha moves toward 0 or 1 at fadeSpeed per second.
/// </summary>
public class Fading : MonoBehaviour 
{
	
	public Texture2D	fadeOutTexture;
	public float		fadeSpeed = 0.8f;
	

	
	private int			drawDepth = -1000;
	public  float			alpha = 1.0f;
	private int			fadeDir = -1;
	
	// Use this for initialization
	void Start () 
	{


	
	}
	
	void OnGUI()
	{
		// OnGUI can run several times per frame, so the fade advances on the repaint alone.
		if (Event.current.type == EventType.Repaint)
			alpha += fadeDir * fadeSpeed * Time.deltaTime;
		
		alpha = Mathf.Clamp01(alpha);
		
		GUI.color = new Color(GUI.color.r, GUI.color.g, GUI.color.b,alpha);
		GUI.depth = drawDepth;
		
		GUI.DrawTexture(new Rect(0,0,Screen.width,Screen.height), fadeOutTexture);
	}
	
	
	public float BeginFade(int direction)
	{
		fadeDir = direction;
		
		// Returns fadeSpeed so callers can wait about 1/fadeSpeed seconds for a full fade.
		return fadeSpeed;
	}
	
	void OnLevelWasLoaded()
	{
		BeginFade(-1);
	}
}

/*
 * Cycles the image through the sprite array, swapping each timeToChange seconds and wrapping to
 * the first; the first swap waits one full interval.
 */
using UnityEngine;
using UnityEngine.UI;
public class SpriteChanger : MonoBehaviour
{
	public Sprite[] mysprites;
	public int index;
	float timer;
	public float timeToChange=2;
	public Image myImage;

	void Update ()
	{
		timer += Time.deltaTime;
		if (timer >=timeToChange) {
			timer = 0;
			myImage.overrideSprite = mysprites [index];
			index++;
			if (index > mysprites.Length - 1) {
				index = 0;
			}
		}
	}
}

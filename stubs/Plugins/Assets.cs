// Stand-in for the outside assets' components (car physics, camera follow, paths, map markers, weapons, explosions, screen fader): only the members the game's scripts call.
using System.Collections.Generic;
using UnityEngine;

namespace UnityStandardAssets.Utility
{
	/// <summary>
	/// These components are empty here, so no car physics, camera following, path moving or
	/// explosion happens, unlike in the assets they stand for.
	/// </summary>
	public class SmoothFollow : MonoBehaviour { }
}

public class PathManager : MonoBehaviour { }
public class RCCCarControllerV2 : MonoBehaviour { }
public class RCCCharacterController : MonoBehaviour { }
public class RCCCarCameraConfig : MonoBehaviour { }
public class MapMarker : MonoBehaviour { }
public class WeaponController : MonoBehaviour { }
public class Detonator : MonoBehaviour { }
public class DetonatorForce : MonoBehaviour { }

public class RCCAICarController : MonoBehaviour
{
	public int currentWaypoint;
}

public class RCCAIWaypointsContainer : MonoBehaviour
{
	public List<Transform> waypoints = new List<Transform>();
}

// alpha 0 = screen uncovered, 1 = covered; a fade takes about a second.
public class ScreenFaderSB : MonoBehaviour
{
	public bool IsFadeIn, IsFadeOut;
	public float alpha;

	public void FadeIn() { IsFadeIn = true; IsFadeOut = false; Debug.Log("[Fader] fade in from " + alpha); }
	public void FadeOut() { IsFadeOut = true; IsFadeIn = false; Debug.Log("[Fader] fade out from " + alpha); }

	void Update()
	{
		if (IsFadeIn)
		{
			alpha = Mathf.Min(1f, alpha + Time.deltaTime);
			if (alpha >= 1f) IsFadeIn = false;
		}
		else if (IsFadeOut)
		{
			alpha = Mathf.Max(0f, alpha - Time.deltaTime);
			if (alpha <= 0f) IsFadeOut = false;
		}
	}
}

public class hoMove : MonoBehaviour
{
	public float speed;
	public bool moving;

	public void StartMove() { moving = true; Debug.Log("[Move] " + name + " starts at speed " + speed); }

	void Update()
	{
		if (moving) transform.position += transform.forward * speed * Time.deltaTime;
	}
}

public class WeaponLauncher : MonoBehaviour
{
	public string TargetTag = "Enemy";
	public float Range = 100f;
	public int Damage = 20;

	public void Shoot()
	{
		GameObject target = null;
		float best = Range;
		foreach (GameObject o in GameObject.FindGameObjectsWithTag(TargetTag))
		{
			float d = Vector3.Distance(transform.position, o.transform.position);
			if (d <= best) { best = d; target = o; }
		}
		if (target == null) { Debug.Log("[Weapon] " + name + " no target in range"); return; }
		Debug.Log("[Weapon] " + name + " hits " + target.name + " for " + Damage);
		target.transform.root.gameObject.SendMessage("TakeDamage", Damage, SendMessageOptions.DontRequireReceiver);
	}
}

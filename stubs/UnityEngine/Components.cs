// Stand-in for the Unity engine's built-in components and assets (colliders, Rigidbody, renderers,
// materials, textures, sprites, light, Animator, audio) and the UI components: they keep what they
// are given; nothing is drawn, simulated or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class BoxCollider : Collider { }

	public enum ForceMode { Force, Impulse }

	/// <summary>Keeps mass, velocity and the sums of the forces and torques given; nothing moves.</summary>
	public class Rigidbody : Component
	{
		public float mass = 1f;
		public Vector3 velocity, angularVelocity, force, torque;
		public void AddForce(Vector3 f) => force += f;
		public void AddForce(float x, float y, float z, ForceMode mode) => force += new Vector3(x, y, z);
		public void AddRelativeForce(Vector3 f) => force += f;
		public void AddTorque(Vector3 t) => torque += t;
		public void AddTorque(float x, float y, float z) => torque += new Vector3(x, y, z);
		public void AddExplosionForce(float explosionForce, Vector3 position, float radius)
		{
			var d = transform.position - position;
			if (d.magnitude <= radius) force += d.normalized * explosionForce * (1 - d.magnitude / radius);
		}
	}

	public class Renderer : Component
	{
		public Material[] sharedMaterials = new Material[0];
		bool instanced;
		/// <summary>Reading them gives this renderer its own copies, as the engine does.</summary>
		public Material[] materials
		{
			get
			{
				if (!instanced) { sharedMaterials = sharedMaterials.Select(m => new Material(m)).ToArray(); instanced = true; }
				return sharedMaterials;
			}
		}
		public Material material => materials.Length > 0 ? materials[0] : null;
	}

	public class MeshRenderer : Renderer { }
	public class SkinnedMeshRenderer : Renderer { }

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public Material(string name) { this.name = name; }
		public Material(Material source) { name = source.name; color = source.color; mainTexture = source.mainTexture; }
	}

	public class Texture : Object
	{
		public int width, height;
	}

	public enum TextureFormat { RGB24, ARGB32 }

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height) { this.width = width; this.height = height; name = "Texture2D"; }
		public Texture2D(int width, int height, TextureFormat format, bool mipChain) : this(width, height) { }
		public void ReadPixels(Rect source, int destX, int destY) { }
		public void Apply() { }
	}

	public class Sprite : Object
	{
		public Texture2D texture;
		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) =>
			new Sprite { texture = texture, name = texture.name };
	}

	public class Light : Behaviour
	{
		public Color color = Color.white;
	}

	/// <summary>Keeps the parameters set; plays nothing.</summary>
	public class Animator : Behaviour
	{
		public readonly Dictionary<string, object> parameters = new Dictionary<string, object>();
		public void SetBool(string name, bool value) => parameters[name] = value;
		public void SetTrigger(string name) => parameters[name] = true;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	/// <summary>Keeps what plays: the clip while playing, and the one-shots in order, each logged as [Sound] CLIP.</summary>
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool isPlaying;
		public readonly List<AudioClip> oneShots = new List<AudioClip>();
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
		public void PlayOneShot(AudioClip shot) { oneShots.Add(shot); Console.WriteLine("[Sound] " + shot.name); }
		public void PlayOneShot(AudioClip shot, float volumeScale) => PlayOneShot(shot);
	}

	public enum TextAnchor { UpperLeft, UpperCenter, MiddleCenter, LowerCenter }
}

namespace UnityEngine.UI
{
	public class Text : Behaviour
	{
		public string text = "";
	}

	public class Button : Behaviour
	{
		public bool interactable = true;
	}

	public class Image : Behaviour
	{
		public float fillAmount = 1f;
		public Sprite sprite, overrideSprite;
	}

	public class Scrollbar : Behaviour
	{
		public float size = 1f;
	}
}

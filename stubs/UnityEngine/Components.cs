// Stand-in for the Unity engine's built-in components and assets. Nothing is drawn or sounded:
// sound and picture are kept as state, colliders are boxes, bodies integrate their forces.
using System.Collections.Generic;

namespace UnityEngine
{
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;

		public static Camera main
		{
			get { GameObject go = GameObject.FindGameObjectWithTag("MainCamera"); return go == null ? null : go.GetComponent<Camera>(); }
		}

		float UnitsPerPixel { get { return 2 * orthographicSize / Screen.height; } }

		// Orthographic, looking along +z.
		public Ray ScreenPointToRay(Vector3 screen)
		{
			Vector3 v3Origin = transform.position + new Vector3((screen.x - Screen.width / 2f) * UnitsPerPixel, (screen.y - Screen.height / 2f) * UnitsPerPixel, 0);
			return new Ray(v3Origin, Vector3.forward);
		}

		public Vector3 WorldToScreenPoint(Vector3 world)
		{
			Vector3 d = world - transform.position;
			return new Vector3(d.x / UnitsPerPixel + Screen.width / 2f, d.y / UnitsPerPixel + Screen.height / 2f, d.z);
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
		public bool enabled = true;
		public Rigidbody attachedRigidbody
		{
			get
			{
				for (Transform t = transform; t != null; t = t.parent)
					if (t.rigidbody != null) return t.rigidbody;
				return null;
			}
		}
	}

	public class BoxCollider : Collider
	{
		public Vector3 center;
		public Vector3 size = new Vector3(1, 1, 1);
		internal Vector3 Min { get { return transform.position + center - size / 2; } }
		internal Vector3 Max { get { return transform.position + center + size / 2; } }
	}

	public struct WheelHit
	{
		public Vector3 point;
	}

	public class WheelCollider : Collider
	{
		public float radius = 0.5f;
		public float suspensionDistance = 0.3f;

		public bool GetGroundHit(out WheelHit hit)
		{
			hit = new WheelHit();
			RaycastHit rh;
			if (!Physics.Raycast(new Ray(transform.position, Vector3.down), out rh) || rh.distance > radius + suspensionDistance)
				return false;
			hit.point = rh.point;
			return true;
		}
	}

	public class Rigidbody : Component
	{
		public Vector3 velocity;
		public float mass = 1;
		public bool isKinematic;
		public bool useGravity = true;
		internal Vector3 m_v3Force;

		public void AddForce(Vector3 force) { m_v3Force += force; }
		// Only the linear part of the force is kept.
		public void AddForceAtPosition(Vector3 force, Vector3 position) { m_v3Force += force; }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool playOnAwake = true;
		public bool isPlaying { get; private set; }
		public AudioClip lastPlayed;

		public void Play() { isPlaying = true; lastPlayed = clip; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
		internal override void OnAwake() { if (enabled && playOnAwake && clip != null) Play(); }
		internal override void OnEnabled() { if (playOnAwake && clip != null) Play(); }
	}

	public class Animator : Behaviour { }

	public class ParticleSystem : Component
	{
		public bool enableEmission = true;
	}

	public class Texture : Object
	{
		public Texture(string name) { this.name = name; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(string name) : base(name) { }
	}

	public class Material : Object
	{
		public Color color = Color.white;
		public Texture mainTexture;
		public readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
		public readonly Dictionary<string, float> floats = new Dictionary<string, float>();

		public Material(string name) { this.name = name; }
		public Material(Material source) : this(source.name) { color = source.color; mainTexture = source.mainTexture; }
		public void SetTextureOffset(string property, Vector2 offset) { offsets[property] = offset; }
		public void SetFloat(string property, float value) { floats[property] = value; }
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material m_material;
		bool m_bOwn;

		// The first read gives the renderer its own copy, as the engine does.
		public Material material
		{
			get
			{
				if (!m_bOwn && m_material != null) { m_material = new Material(m_material); m_bOwn = true; }
				return m_material;
			}
			set { m_material = value; m_bOwn = false; }
		}

		public Material sharedMaterial { get { return m_material; } }
	}

	public class GUIText : Behaviour
	{
		public string text = string.Empty;
		public int fontSize;
		public Vector2 pixelOffset;
		public Color color = Color.white;
	}

	public class GUITexture : Behaviour
	{
		public Rect pixelInset;
		public Texture texture;
	}
}

// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour, Transform): objects, components, the hierarchy and the lookups the scripts use.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		internal bool m_bDestroyed;

		public static void Destroy(Object obj) { Engine.Destroy(obj); }

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			go.transform.root.gameObject.m_bPersistent = true;
		}
	}

	public class ExecuteInEditMode : Attribute { }

	public sealed class GameObject : Object
	{
		internal readonly List<Component> m_components = new List<Component>();
		internal bool m_bPersistent;
		bool m_bActive = true;
		public string tag = "Untagged";

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
			Engine.s_objects.Add(this);
		}

		public Transform transform { get { return (Transform)m_components[0]; } }
		public bool activeSelf { get { return m_bActive; } }
		public bool activeInHierarchy { get { return m_bActive && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			bool bWasActive = activeInHierarchy;
			m_bActive = value;
			if (!bWasActive && activeInHierarchy) Engine.AwakeTree(this);
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			m_components.Add(c);
			if (!Engine.s_bBuilding && activeInHierarchy) Engine.AwakeComponent(c);
			return c;
		}

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in m_components)
				if (c is T t) return t;
			return null;
		}

		public T[] GetComponents<T>() where T : class
		{
			return m_components.FindAll(c => c is T).ConvertAll(c => c as T).ToArray();
		}

		public T[] GetComponentsInChildren<T>() where T : class
		{
			List<T> list = new List<T>();
			Collect(list);
			return list.ToArray();
		}

		void Collect<T>(List<T> list) where T : class
		{
			foreach (Component c in m_components)
				if (c is T t) list.Add(t);
			foreach (Transform child in transform.m_children)
				if (child.gameObject.activeSelf) child.gameObject.Collect(list);
		}

		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }

		/// <summary>
		/// This stub matches only an exact name. Unity's GameObject.Find also accepts a
		/// "parent/child" path.
		/// </summary>
		public static GameObject Find(string name)
		{
			return Engine.s_objects.Find(go => go.name == name && go.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.s_objects.Find(go => go.tag == tag && go.activeInHierarchy);
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.s_objects.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		internal bool m_bAwake;
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Transform transform { get { return gameObject.transform; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public T[] GetComponentsInChildren<T>() where T : class { return gameObject.GetComponentsInChildren<T>(); }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public Renderer renderer { get { return GetComponent<Renderer>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		internal virtual void OnAwake() { }
	}

	public class Behaviour : Component
	{
		bool m_bEnabled = true;
		public bool enabled
		{
			get { return m_bEnabled; }
			set { bool bWas = m_bEnabled; m_bEnabled = value; if (value && !bWas) OnEnabled(); }
		}
		internal virtual void OnEnabled() { }
	}

	public class Coroutine { }

	public class MonoBehaviour : Behaviour
	{
		internal bool m_bStarted;

		public Coroutine StartCoroutine(string methodName) { return Engine.StartCoroutine(this, methodName, new object[0]); }
		public Coroutine StartCoroutine(string methodName, object value) { return Engine.StartCoroutine(this, methodName, new[] { value }); }
		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component, IEnumerable
	{
		Transform m_parent;
		internal readonly List<Transform> m_children = new List<Transform>();
		Vector3 m_v3LocalPosition;
		Quaternion m_qLocalRotation = Quaternion.identity;

		public Transform parent
		{
			get { return m_parent; }
			set
			{
				Vector3 v3Pos = position;
				Quaternion qRot = rotation;
				if (m_parent != null) m_parent.m_children.Remove(this);
				m_parent = value;
				if (value != null) value.m_children.Add(this);
				position = v3Pos;
				rotation = qRot;
			}
		}

		public Transform root { get { return m_parent == null ? this : m_parent.root; } }
		public int childCount { get { return m_children.Count; } }
		public IEnumerator GetEnumerator() { return new List<Transform>(m_children).GetEnumerator(); }

		/// <summary>
		/// This stub compares only the direct children's names. Unity's Transform.Find also follows
		/// a "child/grandchild" path.
		/// </summary>
		public Transform Find(string name) { return m_children.Find(t => t.name == name); }
		public Transform FindChild(string name) { return Find(name); }

		public void DetachChildren()
		{
			foreach (Transform child in new List<Transform>(m_children)) child.parent = null;
		}

		public Vector3 localPosition { get { return m_v3LocalPosition; } set { m_v3LocalPosition = value; } }
		public Quaternion localRotation { get { return m_qLocalRotation; } set { m_qLocalRotation = value.Normalized(); } }

		public Vector3 position
		{
			get { return m_parent == null ? m_v3LocalPosition : m_parent.position + m_parent.rotation * m_v3LocalPosition; }
			set { m_v3LocalPosition = m_parent == null ? value : m_parent.InverseTransformPoint(value); }
		}

		public Quaternion rotation
		{
			get { return m_parent == null ? m_qLocalRotation : m_parent.rotation * m_qLocalRotation; }
			set { localRotation = m_parent == null ? value : Quaternion.Inverse(m_parent.rotation) * value.Normalized(); }
		}

		public Vector3 localEulerAngles
		{
			get { return m_qLocalRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value.x, value.y, value.z); }
		}

		public Vector3 forward { get { return rotation * Vector3.forward; } }
		public Vector3 up { get { return rotation * Vector3.up; } }

		public void Rotate(float x, float y, float z) { localRotation = m_qLocalRotation * Quaternion.Euler(x, y, z); }
		public Vector3 TransformDirection(Vector3 v) { return rotation * v; }
		public Vector3 InverseTransformDirection(Vector3 v) { return Quaternion.Inverse(rotation) * v; }
		public Vector3 InverseTransformPoint(Vector3 p) { return Quaternion.Inverse(rotation) * (p - position); }
	}
}

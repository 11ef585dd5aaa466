// Stand-in for the Unity engine (old API): objects, components, transforms and behaviours,
// with only the members the game's scripts call.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
	public class Object
	{
		static int count;
		internal readonly int id = ++count;
		internal bool destroyed;
		string objectName;
		public virtual string name { get { return objectName; } set { objectName = value; } }
		public static implicit operator bool(Object o) { return (object)o != null && !o.destroyed; }
		public static void Destroy(Object o) { Host.Destroy(o); }
		/// <summary>
		/// Returns only the name, whereas Unity's ToString adds the type in parentheses.
		/// </summary>
		public override string ToString() { return name; }
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		bool active = true;
		internal readonly List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name)
		{
			this.name = name;
			Host.objects.Add(this);
			transform = AddComponent<Transform>();
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }
		/// <summary>
		/// Only sets the flag; unlike Unity, it calls no OnEnable or OnDisable on the object's
		/// behaviours.
		/// </summary>
		public void SetActive(bool value) { active = value; }

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			Host.components.Add(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			foreach (Component c in components)
				if (c is T && !c.destroyed) return (T)c;
			return null;
		}

		public ParticleSystem particleSystem { get { return GetComponent<ParticleSystem>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public GUIText guiText { get { return GetComponent<GUIText>(); } }
		public Light light { get { return GetComponent<Light>(); } }

		public static GameObject Find(string name) { return Host.Find(o => o.name == name); }
		/// <summary>
		/// Any tag string is accepted here, whereas Unity throws for a tag that is not defined.
		/// </summary>
		public static GameObject FindGameObjectWithTag(string tag) { return Host.Find(o => o.tag == tag); }
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public Rigidbody rigidbody { get { return GetComponent<Rigidbody>(); } }
		public AudioSource audio { get { return GetComponent<AudioSource>(); } }
		public GUITexture guiTexture { get { return GetComponent<GUITexture>(); } }
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }

		/// <summary>Its own object's and its active children's, depth first.</summary>
		public T[] GetComponentsInChildren<T>() where T : Component
		{
			List<T> found = new List<T>();
			if (gameObject.activeInHierarchy) Collect(transform, found);
			return found.ToArray();
		}

		static void Collect<T>(Transform t, List<T> found) where T : Component
		{
			foreach (Component c in t.gameObject.components)
				if (c is T && !c.destroyed) found.Add((T)c);
			foreach (Transform child in t.children)
				if (child.gameObject.activeSelf) Collect(child, found);
		}
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	/// <summary>A child keeps its offset from its parent and moves with it; rotations are each object's own.</summary>
	public class Transform : Component
	{
		Transform parentTransform;
		internal readonly List<Transform> children = new List<Transform>();
		Vector3 offset;
		public Quaternion rotation = Quaternion.identity;

		public Transform parent
		{
			get { return parentTransform; }
			set
			{
				Vector3 p = position;
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
				position = p;
			}
		}

		public Vector3 position
		{
			get { return parentTransform == null ? offset : parentTransform.position + offset; }
			set { offset = parentTransform == null ? value : value - parentTransform.position; }
		}

		public Vector3 localPosition { get { return offset; } set { offset = value; } }
		public Vector3 up { get { return rotation * Vector3.up; } }
		public void Rotate(Vector3 eulers) { rotation = (rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z)).normalized; }
		public void Rotate(float x, float y, float z) { Rotate(new Vector3(x, y, z)); }
		/// <summary>
		/// This stub has no scale, so the point is offset by rotation alone, where Unity also
		/// applies the lossy scale.
		/// </summary>
		public Vector3 TransformPoint(float x, float y, float z) { return position + rotation * new Vector3(x, y, z); }
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine) { return Host.StartCoroutine(this, routine, null); }
		public Coroutine StartCoroutine(string methodName) { return Host.StartCoroutine(this, (IEnumerator)Host.Call(this, methodName), methodName); }
		public void StopCoroutine(string methodName) { Host.StopCoroutine(this, methodName); }
		public void Invoke(string methodName, float time) { Host.Invoke(this, methodName, time); }
		public static void print(object message) { Debug.Log(message); }
	}

	/// <summary>A running coroutine, or a pending Invoke when invoke names a method.</summary>
	public class Coroutine
	{
		internal MonoBehaviour owner;
		internal IEnumerator routine;
		internal string name, invoke;
		internal float resumeAt;
		internal int resumeFrame;
		internal bool stopped;
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

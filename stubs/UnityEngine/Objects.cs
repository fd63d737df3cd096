// Stand-in for the Unity engine's object model: Object, GameObject, Component, Transform,
// MonoBehaviour with coroutines, and the plain components the scripts read (sprites, audio,
// camera, input, resources). Behaviour follows Unity where the scripts rely on it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;
		public virtual string name { get; set; }

		static bool IsNull(Object o) { return ReferenceEquals(o, null) || o.destroyed; }
		public static bool operator ==(Object a, Object b) { return IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b); }
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return !IsNull(o); }
		public override bool Equals(object o) { return ReferenceEquals(this, o); }
		public override int GetHashCode() { return base.GetHashCode(); }

		internal Object CloneRaw() { return (Object)MemberwiseClone(); }

		public static T Instantiate<T>(T original) where T : Object
		{
			GameObject source = original as GameObject;
			// Only GameObjects can be cloned here, and passing a component throws this
			// ArgumentException. Unity instead clones the component's whole GameObject and returns
			// the matching component of the copy.
			if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
			return Engine.Clone(source) as T;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject source = original as GameObject;
			if (source == null) throw new ArgumentException("The Object you want to instantiate is null.");
			return Engine.Clone(source, position, rotation) as T;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			if (obj) Engine.destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		public static void DontDestroyOnLoad(Object obj)
		{
			GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
			// Any object marks its root as kept here. Unity applies DontDestroyOnLoad only to root
			// GameObjects or their components and logs a warning for others.
			go.transform.root.gameObject.keep = true;
		}

		public static Object FindObjectOfType(Type type)
		{
			foreach (GameObject go in Engine.objects)
				if (go && go.activeInHierarchy)
					foreach (Component c in go.components)
						if (c && type.IsInstanceOfType(c)) return c;
			return null;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		public int layer;
		internal bool active = true;
		internal bool keep;
		internal bool asset;
		internal List<Component> components = new List<Component>();
		public Transform transform { get; private set; }
		public GameObject gameObject { get { return this; } }

		public GameObject(string name) : this(name, false, false) { }

		/// <summary>An asset (prefab) lives outside the scene: nothing finds, wakes or moves it.</summary>
		public GameObject(string name, bool asset, bool rect)
		{
			this.name = name;
			this.asset = asset;
			transform = rect ? new RectTransform() : new Transform();
			transform.gameObject = this;
			components.Add(transform);
			if (!asset) Engine.objects.Add(this);
		}

		public bool activeSelf { get { return active; } }
		public bool activeInHierarchy { get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

		public void SetActive(bool value)
		{
			active = value;
			if (value && activeInHierarchy && !Engine.loading) Engine.AwakeTree(this);
		}

		public bool CompareTag(string t) { return tag == t; }

		public T GetComponent<T>() where T : class
		{
			foreach (Component c in components)
				if (c && c is T) return c as T;
			return null;
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			MonoBehaviour mb = c as MonoBehaviour;
			if (mb != null && !asset && !Engine.loading && activeInHierarchy) Engine.Awake(mb);
			return c;
		}

		public static GameObject Find(string name)
		{
			foreach (GameObject go in Engine.objects.ToArray())
				if (go && go.name == name && go.activeInHierarchy) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.FindAll(go => go && go.tag == tag && go.activeInHierarchy).ToArray();
		}

		/// <summary>Calls the named method, private ones too, on every script of this object.</summary>
		public void SendMessage(string method, object value = null)
		{
			bool received = false;
			foreach (Component c in components.ToArray())
			{
				if (!(c is MonoBehaviour) || !c) continue;
				MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				if (m == null) continue;
				ParameterInfo[] ps = m.GetParameters();
				object[] args = ps.Length == 0 ? new object[0] : new object[] { value == null || ps[0].ParameterType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, ps[0].ParameterType) };
				Engine.Invoke(c, m, args);
				received = true;
			}
			if (!received) Debug.LogError("SendMessage " + method + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }
		public bool CompareTag(string t) { return gameObject.CompareTag(t); }
	}

	public class Transform : Component
	{
		public Transform parent { get; private set; }
		internal List<Transform> children = new List<Transform>();
		public Vector3 localPosition = Vector3.zero;
		public Quaternion localRotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;

		public Transform root { get { return parent == null ? this : parent.root; } }
		public int childCount { get { return children.Count; } }
		public Transform GetChild(int i) { return children[i]; }
		public Vector3 localEulerAngles { get { return localRotation.eulerAngles; } }
		float angle { get { return localRotation.eulerAngles.z + (parent == null ? 0 : parent.angle); } }
		public Vector3 lossyScale {
			get {
				Vector3 p = parent == null ? Vector3.one : parent.lossyScale;
				return new Vector3(p.x * localScale.x, p.y * localScale.y, p.z * localScale.z);
			}
		}

		/// <summary>
		/// Rotation is held as a single z angle: setting a world rotation keeps only its z Euler
		/// angle, unlike Unity's full 3D rotation.
		/// </summary>
		public Quaternion rotation {
			get { return Quaternion.Euler(0, 0, angle); }
			set { localRotation = Quaternion.Euler(0, 0, value.eulerAngles.z - (parent == null ? 0 : parent.angle)); }
		}

		static Vector2 Rotate(Vector2 v, float degrees)
		{
			double r = degrees * Math.PI / 180;
			return new Vector2((float)(v.x * Math.Cos(r) - v.y * Math.Sin(r)), (float)(v.x * Math.Sin(r) + v.y * Math.Cos(r)));
		}

		public Vector3 TransformPoint(Vector3 v)
		{
			Vector3 s = lossyScale;
			Vector2 w = Rotate(new Vector2(v.x * s.x, v.y * s.y), angle) + (Vector2)position;
			return new Vector3(w.x, w.y, v.z + position.z);
		}

		public Vector3 InverseTransformPoint(Vector3 w)
		{
			Vector3 s = lossyScale;
			Vector2 v = Rotate((Vector2)(w - position), -angle);
			return new Vector3(s.x == 0 ? v.x : v.x / s.x, s.y == 0 ? v.y : v.y / s.y, w.z - position.z);
		}

		public Vector3 position {
			get { return parent == null ? localPosition : parent.TransformPoint(localPosition); }
			set { localPosition = parent == null ? value : parent.InverseTransformPoint(value); }
		}

		public void SetParent(Transform p, bool worldPositionStays = true)
		{
			Vector3 world = position;
			if (parent != null) parent.children.Remove(this);
			parent = p;
			if (p != null) p.children.Add(this);
			if (worldPositionStays) position = world;
			if (p != null && p.GetComponent<UI.GridLayoutGroup>() != null) p.GetComponent<UI.GridLayoutGroup>().Arrange();
		}

		/// <summary>Direct children only, inactive ones too.</summary>
		public Transform FindChild(string n)
		{
			foreach (Transform t in children)
				if (t && t.name == n) return t;
			return null;
		}
	}

	public class RectTransform : Transform { }

	public class Behaviour : Component
	{
		/// <summary>
		/// Nothing reads enabled. A disabled script still gets Start and Update, and a disabled
		/// collider still collides, whereas Unity skips both.
		/// </summary>
		public bool enabled = true;
	}

	public class YieldInstruction { }

	public class WaitForSeconds : YieldInstruction
	{
		internal float seconds;
		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}

	public class Coroutine : YieldInstruction
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal float waitUntil;
		internal int resumeFrame;
		internal Coroutine waitFor;
		internal bool done;

		internal void Advance()
		{
			Engine.Invoke(() => { if (!routine.MoveNext()) done = true; });
			if (done) return;
			object current = routine.Current;
			resumeFrame = Engine.frameCount + 1;
			waitUntil = 0;
			waitFor = current as Coroutine;
			// Any other yielded value, an IEnumerator included, just waits one frame. Unity runs a
			// yielded IEnumerator as a nested coroutine and waits for it to finish.
			if (current is WaitForSeconds) waitUntil = Time.time + ((WaitForSeconds)current).seconds;
		}
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;

		public Coroutine StartCoroutine(IEnumerator routine)
		{
			Coroutine c = new Coroutine { routine = routine, owner = this };
			Engine.coroutines.Add(c);
			c.Advance();
			return c;
		}
	}

	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class AudioClip : Object
	{
		public float length;
		public AudioClip(string name, float length) { this.name = name; this.length = length; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop, mute;
		public float volume = 1f;
		bool playing;
		float startTime;
		public bool isPlaying { get { return playing && clip != null && (loop || Time.time - startTime < clip.length); } }
		public void Play() { playing = true; startTime = Time.time; }
		public void Stop() { playing = false; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
		public Color color = Color.white;
	}

	public class Camera : Behaviour
	{
		public float orthographicSize = 4.8f;
		public static Camera main {
			get {
				foreach (GameObject go in Engine.objects)
					if (go && go.activeInHierarchy && go.tag == "MainCamera" && go.GetComponent<Camera>() != null) return go.GetComponent<Camera>();
				return null;
			}
		}
		float unitsPerPixel { get { return orthographicSize * 2 / Screen.height; } }

		public Vector3 WorldToScreenPoint(Vector3 w)
		{
			Vector3 c = transform.position;
			return new Vector3((w.x - c.x) / unitsPerPixel + Screen.width / 2f, (w.y - c.y) / unitsPerPixel + Screen.height / 2f, w.z - c.z);
		}

		public Vector3 ScreenToWorldPoint(Vector3 s)
		{
			Vector3 c = transform.position;
			return new Vector3((s.x - Screen.width / 2f) * unitsPerPixel + c.x, (s.y - Screen.height / 2f) * unitsPerPixel + c.y, s.z + c.z);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	/// <summary>Set by the host one frame at a time.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		public static bool mouseHeld, mouseDown, mouseUp, escapeHeld, escapeUp;
		public static Touch[] touches = new Touch[0];
		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int i) { return touches[i]; }
		/// <summary>
		/// The button and key arguments are ignored: any mouse button reads the one mouse state,
		/// and any key reads the Escape state. Unity reads each button and key separately.
		/// </summary>
		public static bool GetMouseButton(int button) { return mouseHeld; }
		public static bool GetMouseButtonDown(int button) { return mouseDown; }
		public static bool GetMouseButtonUp(int button) { return mouseUp; }
		public static bool GetKey(KeyCode key) { return escapeHeld; }
		public static bool GetKeyUp(KeyCode key) { return escapeUp; }
	}

	/// <summary>Serves the assets the host registers under their Resources paths.</summary>
	public static class Resources
	{
		public static Dictionary<string, Object> assets = new Dictionary<string, Object>();
		public static Dictionary<string, Object[]> sheets = new Dictionary<string, Object[]>();

		public static Object Load(string path)
		{
			Object o;
			return assets.TryGetValue(path, out o) ? o : null;
		}

		public static T Load<T>(string path) where T : Object { return Load(path) as T; }

		public static T[] LoadAll<T>(string path) where T : Object
		{
			Object[] all;
			if (!sheets.TryGetValue(path, out all)) return new T[0];
			return Array.ConvertAll(all, o => o as T);
		}
	}
}

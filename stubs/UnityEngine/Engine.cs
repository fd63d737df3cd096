// Stand-in for the Unity engine's player loop and scene manager: the host registers scene
// builders and steps frames (input, Start, physics, Update, coroutines, end-of-frame destroys,
// then a requested scene load). Script errors are logged and kept, as Unity logs them.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static List<GameObject> objects = new List<GameObject>();
		public static List<string> errors = new List<string>();
		internal static List<Coroutine> coroutines = new List<Coroutine>();
		internal static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		internal static bool loading;
		public static int frameCount { get; private set; }

		const BindingFlags Flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

		internal static void Invoke(Action action)
		{
			try { action(); }
			catch (Exception e)
			{
				while (e is TargetInvocationException && e.InnerException != null) e = e.InnerException;
				errors.Add(e.ToString());
				Debug.LogError(e.GetType().Name + ": " + e.Message + "\n" + e.StackTrace);
			}
		}

		internal static void Invoke(object target, MethodInfo m, object[] args)
		{
			Invoke(() => m.Invoke(target, args));
		}

		/// <summary>Calls a script's message method (Awake, Start, Update, OnCollisionEnter2D...) if it has one.</summary>
		public static void Message(MonoBehaviour mb, string method, object arg = null)
		{
			MethodInfo m = mb.GetType().GetMethod(method, Flags);
			if (m == null) return;
			Invoke(mb, m, m.GetParameters().Length == 0 ? new object[0] : new object[] { arg });
		}

		internal static void Awake(MonoBehaviour mb)
		{
			if (mb.awoken) return;
			mb.awoken = true;
			Message(mb, "Awake");
		}

		internal static void AwakeTree(GameObject go)
		{
			if (!go || !go.activeInHierarchy) return;
			foreach (Component c in go.components.ToArray())
				if (c is MonoBehaviour && c) Awake((MonoBehaviour)c);
			foreach (Transform t in go.transform.children.ToArray()) AwakeTree(t.gameObject);
		}

		static IEnumerable<MonoBehaviour> Live()
		{
			foreach (GameObject go in objects.ToArray())
				if (go && go.activeInHierarchy)
					foreach (Component c in go.components.ToArray())
						if (c is MonoBehaviour && c && ((MonoBehaviour)c).awoken) yield return (MonoBehaviour)c;
		}

		public static GameObject Clone(GameObject source) { return Clone(source, source.transform.localPosition, source.transform.localRotation); }

		/// <summary>Copies a whole hierarchy, re-points references inside it to the copy, and wakes it.</summary>
		public static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
		{
			Dictionary<Object, Object> map = new Dictionary<Object, Object>();
			GameObject copy = CloneTree(source, null, map);
			copy.name = source.name + "(Clone)";
			copy.transform.localPosition = position;
			copy.transform.localRotation = rotation;
			foreach (Object o in map.Values)
			{
				if (!(o is Component) || o is Transform) continue;
				for (Type t = o.GetType(); t != typeof(Object); t = t.BaseType)
					foreach (FieldInfo f in t.GetFields(Flags | BindingFlags.DeclaredOnly))
					{
						Object value = f.GetValue(o) as Object;
						if (!ReferenceEquals(value, null) && map.ContainsKey(value)) f.SetValue(o, map[value]);
					}
			}
			AwakeTree(copy);
			return copy;
		}

		static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
		{
			GameObject go = new GameObject(source.name, false, source.transform is RectTransform);
			go.tag = source.tag;
			go.layer = source.layer;
			go.active = source.active;
			map[source] = go;
			map[source.transform] = go.transform;
			if (parent != null) go.transform.SetParent(parent, false);
			go.transform.localPosition = source.transform.localPosition;
			go.transform.localRotation = source.transform.localRotation;
			go.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components)
			{
				if (c is Transform) continue;
				Component copy = (Component)c.CloneRaw();
				copy.gameObject = go;
				if (copy is MonoBehaviour) ((MonoBehaviour)copy).awoken = ((MonoBehaviour)copy).started = false;
				go.components.Add(copy);
				map[c] = copy;
			}
			foreach (Transform child in source.transform.children) CloneTree(child.gameObject, go.transform, map);
			return go;
		}

		internal static void Kill(Object obj)
		{
			if (!obj) return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Component c = (Component)obj;
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			foreach (Transform t in go.transform.children.ToArray()) Kill(t.gameObject);
			foreach (Component c in go.components) c.destroyed = true;
			go.destroyed = true;
			if (go.transform.parent) go.transform.parent.children.Remove(go.transform);
			objects.Remove(go);
		}

		/// <summary>Runs one frame of 1/60 s.</summary>
		public static void Step()
		{
			// Time advances by a fixed 1/60 s on each Step, and physics is simulated once per
			// frame with that same step. Unity's player loop instead uses real frame time and runs
			// physics on its own fixed timestep, which can run zero or more times in a frame.
			frameCount++;
			Time.time = frameCount / 60f;
			foreach (MonoBehaviour mb in Live())
				if (!mb.started) { mb.started = true; Message(mb, "Start"); }
			Invoke(() => Physics2D.Simulate(Time.deltaTime));
			foreach (MonoBehaviour mb in Live())
				if (mb.started && mb) Message(mb, "Update");
			foreach (Coroutine c in coroutines.ToArray())
			{
				if (c.done || !c.owner || !c.owner.gameObject.activeInHierarchy) { c.done = true; coroutines.Remove(c); continue; }
				if (frameCount < c.resumeFrame || Time.time < c.waitUntil - 1e-4f || (c.waitFor != null && !c.waitFor.done)) continue;
				c.Advance();
				if (c.done) coroutines.Remove(c);
			}
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (Time.time >= d.Value - 1e-4f) { destroys.Remove(d); Kill(d.Key); }
			SceneManagement.SceneManager.LoadPending();
		}

		/// <summary>Destroys every object, kept ones too, and clears every queue.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) Kill(go);
			objects.Clear();
			coroutines.Clear();
			destroys.Clear();
			errors.Clear();
			Physics2D.contacts.Clear();
			Application.quitRequested = false;
		}

		/// <summary>Builds a scene with Awake held back until all its objects exist, as a scene load does.</summary>
		internal static void Build(Action builder)
		{
			loading = true;
			int first = objects.Count;
			try { builder(); }
			finally { loading = false; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first)) AwakeTree(go);
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		internal static string loadedScene = "";
		static string pending;

		public static void LoadScene(string name) { pending = name; }

		internal static void LoadPending()
		{
			if (pending == null) return;
			string name = pending;
			pending = null;
			foreach (GameObject go in Engine.objects.ToArray())
				if (go.transform.parent == null && !go.keep) Engine.Kill(go);
			loadedScene = name;
			// A name with no registered builder throws KeyNotFoundException here, after the old
			// scene's objects have already been destroyed. Unity logs an error and leaves the
			// current scene in place.
			Engine.Build(scenes[name]);
		}
	}
}

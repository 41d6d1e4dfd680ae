// Not an engine API: the small frame runner that schedules the scripts as the engine would, for
// the host that plays the engine's part. It loads the scene, steps frames and sends app pauses.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class FrameRunner
	{
		/// <summary>
		/// Unity's default fixed step, but a constant here, while Unity's Time.fixedDeltaTime can
		/// be changed.
		/// </summary>
		public const float fixedDeltaTime = 0.02f;
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal static bool loaded;
		static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static float fixedTime;

		// Unloads the running scene, as the engine does between scenes, and starts time anew.
		public static void Reset()
		{
			foreach (GameObject go in scene.ToArray())
				if (go.transform.parent == null)
					DestroyNow(go);
			scene.Clear();
			destroys.Clear();
			loaded = false;
			Time.time = Time.deltaTime = Time.realtimeSinceStartup = fixedTime = 0f;
			Input.Clear();
			PlayerPrefs.Forget();
			Application.quitRequested = false;
		}

		// Takes a hierarchy out of the scene, to be copied by Instantiate.
		public static void MakePrefab(GameObject go)
		{
			go.prefab = true;
			scene.Remove(go);
			foreach (Transform child in go.transform.children)
				MakePrefab(child.gameObject);
		}

		// Awake, then OnEnable, for every script on an active object, in the order made.
		public static void Load()
		{
			loaded = true;
			Wake(scene.ToArray());
		}

		public static void Step(float dt)
		{
			Time.deltaTime = dt;
			Time.time += dt;
			Time.realtimeSinceStartup += dt;
			for (List<MonoBehaviour> due = Live(false); due.Count > 0; due = Live(false))
				foreach (MonoBehaviour s in due)
					if (Alive(s) && !s.started)
					{
						s.started = true;
						s.Call("Start", null);
					}
			for (fixedTime += dt; fixedTime >= fixedDeltaTime - 1e-5f; fixedTime -= fixedDeltaTime)
				Send("FixedUpdate");
			// Unlike Unity, no LateUpdate follows Update, and OnGUI runs once per step rather than
			// once for each GUI event.
			Send("Update");
			Send("OnGUI");
			foreach (KeyValuePair<Object, float> d in destroys.ToArray())
				if (d.Value <= Time.time + 1e-5f)
				{
					destroys.Remove(d);
					DestroyNow(d.Key);
				}
			Input.Clear();
		}

		// The app goes to the background, or comes back after secondsAway.
		public static void Pause(bool pause, float secondsAway)
		{
			if (!pause)
				Time.realtimeSinceStartup += secondsAway;
			foreach (MonoBehaviour s in Live(true))
				s.Call("OnApplicationPause", pause);
		}

		static void Send(string message)
		{
			foreach (MonoBehaviour s in Live(true))
				if (Alive(s))
					s.Call(message, null);
		}

		static bool Alive(MonoBehaviour s) { return !s.destroyed && s.enabled && s.gameObject.active; }

		static List<MonoBehaviour> Live(bool started)
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in scene.ToArray())
				if (go.active)
					foreach (MonoBehaviour s in Scripts(go))
						if (s.enabled && s.started == started)
							list.Add(s);
			return list;
		}

		static Component[] Scripts(GameObject go) { return go.GetComponents(typeof(MonoBehaviour)); }

		static List<GameObject> Tree(GameObject go, List<GameObject> list)
		{
			list.Add(go);
			foreach (Transform child in go.transform.children)
				Tree(child.gameObject, list);
			return list;
		}

		internal static void Wake(MonoBehaviour s)
		{
			if (!s.awoken)
			{
				s.awoken = true;
				s.Call("Awake", null);
			}
			if (s.enabled && !s.destroyed)
				s.Call("OnEnable", null);
		}

		internal static void WakeTree(GameObject root)
		{
			if (loaded)
				Wake(Tree(root, new List<GameObject>()));
		}

		static void Wake(IEnumerable<GameObject> objects)
		{
			foreach (GameObject go in objects)
				if (go.active)
					foreach (MonoBehaviour s in Scripts(go))
						Wake(s);
		}

		internal static void SetActive(GameObject go, bool value)
		{
			if (go.activeSelf == value)
				return;
			List<GameObject> tree = Tree(go, new List<GameObject>());
			bool[] before = tree.ConvertAll(g => g.active).ToArray();
			go.activeSelf = value;
			if (!loaded || go.prefab)
				return;
			for (int i = 0; i < tree.Count; i++)
				if (before[i] != tree[i].active)
					foreach (MonoBehaviour s in Scripts(tree[i]))
						if (value)
							Wake(s);
						else if (s.enabled && s.awoken)
							s.Call("OnDisable", null);
		}

		internal static void ScheduleDestroy(Object obj, float t)
		{
			if (obj != null)
				destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj == null)
				return;
			GameObject go = obj as GameObject;
			if (go == null)
			{
				Remove((Component)obj, ((Component)obj).gameObject.active);
				return;
			}
			foreach (Transform child in go.transform.children.ToArray())
				DestroyNow(child.gameObject);
			bool wasActive = go.active;
			foreach (Component c in go.components.ToArray())
				Remove(c, wasActive);
			go.destroyed = true;
			scene.Remove(go);
			if (go.transform.parent != null)
				go.transform.parent.children.Remove(go.transform);
		}

		static void Remove(Component c, bool wasActive)
		{
			MonoBehaviour s = c as MonoBehaviour;
			if (s != null && s.awoken)
			{
				if (wasActive && s.enabled)
					s.Call("OnDisable", null);
				s.Call("OnDestroy", null);
			}
			c.destroyed = true;
			if (!(c is Transform))
				c.gameObject.components.Remove(c);
		}

		// A new copy of the hierarchy: each component made anew by its constructor, with its
		// public fields (and the engine's own state) copied.
		internal static GameObject Clone(GameObject src, Transform parent)
		{
			GameObject go = new GameObject(src.name);
			go.activeSelf = src.activeSelf;
			go.layer = src.layer;
			go.tag = src.tag;
			go.transform.parent = parent;
			go.transform.localPosition = src.transform.localPosition;
			go.transform.localRotation = src.transform.localRotation;
			go.transform.localScale = src.transform.localScale;
			foreach (Component c in src.components)
				if (!(c is Transform) && !c.destroyed)
				{
					// Fields are copied by reference, so a field that points into the source
					// hierarchy still points there, and an array or list is shared with the
					// source; Unity repoints such references to the matching clones and gives the
					// copy its own arrays and lists, and it also copies private fields marked
					// SerializeField, which are skipped here.
					Component copy = (Component)Activator.CreateInstance(c.GetType());
					for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
						foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
							if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute), false) && (f.IsPublic || t.Namespace == "UnityEngine"))
								f.SetValue(copy, f.GetValue(c));
					go.Attach(copy);
				}
			foreach (Transform child in src.transform.children.ToArray())
				Clone(child.gameObject, go.transform);
			return go;
		}
	}
}

// Stand-in for the Unity engine (UnityEngine): a plain scene, frame loop, messages, coroutines and
// time that let the game's scripts run without Unity. No rendering, physics or audio.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	/// <summary>
	/// The host's handle on the stand-in: build list, scene builder, frames and loads.
	/// </summary>
	public static class Engine
	{
		public static string[] levels = new string[0];
		public static Action<string> builder;
		public static readonly List<GameObject> objects = new List<GameObject>();
		internal static bool building;
		internal static double time;
		internal static int frame;
		static int loadedAtFrame;
		static string pendingLoad;
		static readonly List<KeyValuePair<Object, double>> destroyQueue = new List<KeyValuePair<Object, double>>();
		static readonly List<Routine> routines = new List<Routine>();
		static readonly List<Repeat> repeats = new List<Repeat>();
		static readonly Dictionary<string, MethodInfo> methods = new Dictionary<string, MethodInfo>();

		class Routine { public MonoBehaviour owner; public IEnumerator e; public double resumeAt; public int frame; }
		class Repeat { public MonoBehaviour owner; public string method; public double next; public float rate; }

		// Clears the whole game state: scene, kept objects, time, saved prefs.
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) DestroyNow(go);
			destroyQueue.Clear(); routines.Clear(); repeats.Clear(); LeanTween.tweens.Clear();
			PlayerPrefs.DeleteAll();
			time = 0; frame = 0; pendingLoad = null;
			Time.timeScale = 1f; Time.deltaTime = 0f;
			AudioListener.pause = false;
			Application.quitRequested = false;
			Input.held.Clear(); Input.touches = new Touch[0];
		}

		// Loads a scene at once (the first one); LoadLevel waits for the end of the frame.
		public static void Open(string name)
		{
			RequestLoad(name);
			Load();
		}

		internal static void RequestLoad(string name)
		{
			pendingLoad = name;
			Application.isLoadingLevel = true;
		}

		// Keeps a built object out of the scene, as a prefab.
		public static GameObject Prefab(GameObject go)
		{
			foreach (GameObject g in Tree(go)) { objects.Remove(g); g.inScene = false; }
			return go;
		}

		internal static void Join(GameObject go)
		{
			objects.Add(go);
			go.inScene = true;
		}

		internal static IEnumerable<GameObject> Tree(GameObject go)
		{
			yield return go;
			foreach (Transform c in go.transform.children.ToArray())
				foreach (GameObject g in Tree(c.gameObject)) yield return g;
		}

		// Awakes every component of the active objects under go that has not awoken yet.
		internal static void AwakeTree(GameObject go)
		{
			if (building || !go.inScene) return;
			foreach (GameObject g in Tree(go))
				if (g.activeInHierarchy) foreach (Component c in g.components.ToArray()) Awake(c);
		}

		internal static void Awake(Component c)
		{
			if (c.awoken) return;
			c.awoken = true;
			Call(c, "Awake");
		}

		static void Load()
		{
			string name = pendingLoad;
			pendingLoad = null;
			foreach (GameObject go in objects.ToArray())
				if (go.transform.parent == null && !go.kept) DestroyNow(go);
			Application.loadedLevelName = name;
			Application.loadedLevel = Array.IndexOf(levels, name);
			loadedAtFrame = frame;
			building = true;
			try { builder(name); } finally { building = false; }
			foreach (GameObject go in objects.ToArray())
				if (go.activeInHierarchy) foreach (Component c in go.components.ToArray()) Awake(c);
			DestroyDue();
		}

		// One frame of 1/60 s: Start, FixedUpdate, Update, coroutines, invokes, tweens, then the
		// end of the frame (destroys and a level load).
		public static void Frame()
		{
			frame++;
			// Every frame advances a fixed 1/60 s times timeScale, so deltaTime is 1/60 at scale 1
			// and 0 at scale 0. Unity measures the real frame time instead.
			Time.deltaTime = Time.timeScale / 60f;
			time += Time.deltaTime;
			for (bool again = true; again; )
			{
				again = false;
				foreach (Component c in Live())
					if (!c.started && c.enabled && c.awoken && c.gameObject.activeInHierarchy)
					{
						c.started = true;
						again = true;
						Call(c, "Start");
					}
			}
			foreach (string message in new[] { "FixedUpdate", "Update" })
				foreach (Component c in Live())
					if (c.started && c.enabled && c.gameObject.activeInHierarchy) Call(c, message);
			foreach (Routine r in routines.ToArray())
			{
				if (!r.owner || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
				else if (r.frame != frame && time + 1e-6 >= r.resumeAt) Step(r);
			}
			foreach (Repeat r in repeats.ToArray())
			{
				if (!r.owner) { repeats.Remove(r); continue; }
				while (repeats.Contains(r) && time + 1e-6 >= r.next)
				{
					r.next += r.rate;
					Call(r.owner, r.method);
				}
			}
			LeanTween.Update();
			Input.held.Clear();
			Input.touches = new Touch[0];
			DestroyDue();
			if (pendingLoad != null) Load();
			else if (frame > loadedAtFrame) Application.isLoadingLevel = false;
		}

		static List<Component> Live()
		{
			List<Component> list = new List<Component>();
			foreach (GameObject go in objects.ToArray())
				if (go) list.AddRange(go.components);
			return list;
		}

		internal static void StartCoroutine(MonoBehaviour owner, IEnumerator e)
		{
			Routine r = new Routine { owner = owner, e = e };
			routines.Add(r);
			Step(r);
		}

		static void Step(Routine r)
		{
			r.frame = frame;
			bool more;
			try { more = r.e.MoveNext(); }
			catch (Exception ex) { Console.Error.WriteLine(ex); more = false; }
			if (!more) { routines.Remove(r); return; }
			WaitForSeconds w = r.e.Current as WaitForSeconds;
			r.resumeAt = time + (w != null ? w.seconds : 0f);
		}

		internal static void InvokeRepeating(MonoBehaviour owner, string method, float delay, float rate)
		{
			repeats.Add(new Repeat { owner = owner, method = method, next = time + delay, rate = rate });
		}

		internal static void CancelInvoke(MonoBehaviour owner)
		{
			repeats.RemoveAll(r => r.owner == owner);
		}

		internal static void Destroy(Object obj, float t)
		{
			destroyQueue.Add(new KeyValuePair<Object, double>(obj, time + t));
		}

		static void DestroyDue()
		{
			foreach (KeyValuePair<Object, double> d in destroyQueue.ToArray())
				if (time + 1e-6 >= d.Value)
				{
					destroyQueue.Remove(d);
					DestroyNow(d.Key);
				}
		}

		static void DestroyNow(Object obj)
		{
			Component c = obj as Component;
			if (c != null)
			{
				c.destroyed = true;
				c.gameObject.components.Remove(c);
				return;
			}
			GameObject go = obj as GameObject;
			if (go == null) return;
			foreach (GameObject g in Tree(go))
			{
				g.destroyed = true;
				objects.Remove(g);
				foreach (Component k in g.components) k.destroyed = true;
			}
			go.transform.SetParent(null);
		}

		// Copies an object with its children and components into the scene, then awakes it.
		internal static GameObject Clone(GameObject original, bool root)
		{
			GameObject go = new GameObject(root ? original.name + "(Clone)" : original.name);
			go.tag = original.tag;
			go.activeSelf = original.activeSelf;
			go.transform.position = original.transform.position;
			go.transform.rotation = original.transform.rotation;
			go.transform.localScale = original.transform.localScale;
			foreach (Component c in original.components)
			{
				Component copy = c.Copy();
				copy.gameObject = go;
				go.components.Add(copy);
			}
			foreach (Transform child in original.transform.children)
				Clone(child.gameObject, false).transform.SetParent(go.transform);
			return go;
		}

		// Sends a message to every component of go that has the method; false when none has it.
		public static bool Send(GameObject go, string message, object arg)
		{
			bool found = false;
			foreach (Component c in go.components.ToArray())
				found |= Call(c, message, arg);
			return found;
		}

		internal static bool Call(Component c, string message, object arg = null)
		{
			MethodInfo m = Method(c.GetType(), message);
			if (m == null) return false;
			ParameterInfo[] ps = m.GetParameters();
			object[] args = new object[ps.Length];
			try
			{
				if (ps.Length == 1) args[0] = Convert(arg, ps[0].ParameterType);
				m.Invoke(c, args);
			}
			catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
			catch (Exception e) { Console.Error.WriteLine(e.Message); }
			return true;
		}

		static object Convert(object arg, Type type)
		{
			string s = arg as string;
			if (s == null || type == typeof(string) || type == typeof(object)) return arg;
			if (type.IsEnum) return Enum.Parse(type, s, true);
			return System.Convert.ChangeType(s, type, CultureInfo.InvariantCulture);
		}

		static MethodInfo Method(Type type, string name)
		{
			string key = type.FullName + "." + name;
			MethodInfo m;
			if (methods.TryGetValue(key, out m)) return m;
			for (Type t = type; m == null && t != null && t != typeof(Component); t = t.BaseType)
				m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
					.FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
			methods[key] = m;
			return m;
		}

		public static string Format(object v)
		{
			if (v == null) return "null";
			if (v is Object) return ((Object)v).name;
			if (v is string) return "\"" + v + "\"";
			if (v is float) return ((float)v).ToString("0.###", CultureInfo.InvariantCulture);
			if (v is IEnumerable<string>) return "[" + string.Join(", ", (IEnumerable<string>)v) + "]";
			if (v is ICollection) return "#" + ((ICollection)v).Count;
			return System.Convert.ToString(v, CultureInfo.InvariantCulture);
		}
	}

	public class Object
	{
		string objectName;
		internal bool destroyed;

		public virtual string name { get { return objectName; } set { objectName = value; } }

		// A missing or destroyed object tests false.
		public static implicit operator bool(Object o)
		{
			return !ReferenceEquals(o, null) && !o.destroyed;
		}

		public static T Instantiate<T>(T original) where T : Object
		{
			// Only a GameObject can be copied here, and a component as original fails the cast.
			// Unity's Instantiate also clones a component along with its object.
			GameObject go = Engine.Clone((GameObject)(Object)original, true);
			Engine.AwakeTree(go);
			return (T)(Object)go;
		}

		public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object
		{
			GameObject go = Engine.Clone((GameObject)(Object)original, true);
			Vector3 shift = position - go.transform.position;
			foreach (GameObject g in Engine.Tree(go)) g.transform.position += shift;
			go.transform.rotation = rotation;
			Engine.AwakeTree(go);
			return (T)(Object)go;
		}

		public static void Destroy(Object obj, float t = 0f)
		{
			Engine.Destroy(obj, t);
		}

		public static void DontDestroyOnLoad(Object target)
		{
			GameObject go = target as GameObject ?? ((Component)target).gameObject;
			while (go.transform.parent != null) go = go.transform.parent.gameObject;
			go.kept = true;
		}

		public override string ToString()
		{
			return name;
		}
	}

	public class GameObject : Object
	{
		public string tag = "Untagged";
		internal readonly List<Component> components = new List<Component>();
		internal bool inScene, kept;

		public Transform transform { get; private set; }
		public bool activeSelf { get; internal set; }

		public GameObject(string name)
		{
			this.name = name;
			activeSelf = true;
			transform = new Transform();
			transform.gameObject = this;
			Engine.Join(this);
		}

		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public void SetActive(bool value)
		{
			activeSelf = value;
			// Activation awakes components that have not awoken, but sends no OnEnable, unlike
			// Unity.
			if (value) Engine.AwakeTree(this);
		}

		public T GetComponent<T>() where T : class
		{
			return components.OfType<T>().FirstOrDefault();
		}

		public T[] GetComponents<T>() where T : class
		{
			return components.OfType<T>().ToArray();
		}

		public T AddComponent<T>() where T : Component, new()
		{
			T c = new T();
			c.gameObject = this;
			components.Add(c);
			if (activeInHierarchy) Engine.AwakeTree(this);
			return c;
		}

		public void SendMessage(string methodName, object value = null)
		{
			Engine.Send(this, methodName, value);
		}

		public static GameObject Find(string name)
		{
			// Matches only an exact name. Unity's Find also accepts a path with slashes.
			return Engine.objects.FirstOrDefault(g => g.name == name && g.activeInHierarchy);
		}

		public static GameObject FindGameObjectWithTag(string tag)
		{
			return Engine.objects.FirstOrDefault(g => g.tag == tag && g.activeInHierarchy);
		}
	}

	public class Component : Object
	{
		public bool enabled = true;
		internal bool awoken, started;

		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }
		public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
		public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

		public T GetComponent<T>() where T : class
		{
			return gameObject.GetComponent<T>();
		}

		internal virtual Component Copy()
		{
			Component c = (Component)MemberwiseClone();
			// MemberwiseClone leaves a copy's fields pointing at the original's objects. Unity
			// redirects references inside the cloned hierarchy to the new copies.
			c.awoken = c.started = c.destroyed = false;
			return c;
		}

		// The component's type and its public fields, for the host's show.
		public override string ToString()
		{
			// Unity's ToString gives the object's name and type, not its fields.
			IEnumerable<string> fields = GetType().GetFields(BindingFlags.Instance | BindingFlags.Public)
				.Where(f => f.DeclaringType != typeof(Component))
				.Select(f => f.Name + "=" + Engine.Format(f.GetValue(this)));
			return GetType().Name + (enabled ? "" : "(off)") + "{" + string.Join(" ", fields) + "}";
		}
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine(IEnumerator routine)
		{
			Engine.StartCoroutine(this, routine);
		}

		public void InvokeRepeating(string methodName, float time, float repeatRate)
		{
			Engine.InvokeRepeating(this, methodName, time, repeatRate);
		}

		public void CancelInvoke()
		{
			Engine.CancelInvoke(this);
		}
	}

	public class Transform : Component
	{
		/// <summary>
		/// Positions are world positions only, so moving or reparenting a parent leaves its
		/// children in place. In Unity, children follow their parent.
		/// </summary>
		public Vector3 position;
		public Quaternion rotation = Quaternion.identity;
		public Vector3 localScale = Vector3.one;
		internal readonly List<Transform> children = new List<Transform>();

		public Transform parent { get; private set; }
		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index)
		{
			return children[index];
		}

		public Transform FindChild(string name)
		{
			return children.FirstOrDefault(c => c.name == name);
		}

		public void SetParent(Transform p)
		{
			if (parent != null) parent.children.Remove(this);
			parent = p;
			if (p != null) p.children.Add(this);
		}
	}

	public class HideInInspector : Attribute
	{
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Time
	{
		public static float deltaTime;
		public static float timeScale = 1f;
	}

	public static class Application
	{
		public static int loadedLevel;
		public static string loadedLevelName = "";
		public static bool isLoadingLevel;
		public static bool quitRequested;

		public static void LoadLevel(string name)
		{
			Engine.RequestLoad(name);
		}

		public static void LoadLevel(int index)
		{
			Engine.RequestLoad(Engine.levels[index]);
		}

		public static void Quit()
		{
			quitRequested = true;
		}
	}

	public enum KeyCode { Escape }

	public enum TouchPhase { Began, Ended }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector2 position;
	}

	// Keys held and touches for the coming frame, set by the host.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		public static Touch GetTouch(int index)
		{
			return touches[index];
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}
	}

	// In memory; a key holds one value of one type, and another type reads as the default.
	public static class PlayerPrefs
	{
		/// <summary>
		/// Prefs live only in memory and are lost when the process ends, while Unity saves them to
		/// disk.
		/// </summary>
		static readonly SortedDictionary<string, object> prefs = new SortedDictionary<string, object>(StringComparer.Ordinal);

		public static IEnumerable<KeyValuePair<string, object>> All { get { return prefs; } }

		static T Get<T>(string key, T fallback)
		{
			object v;
			return prefs.TryGetValue(key, out v) && v is T ? (T)v : fallback;
		}

		public static int GetInt(string key) { return Get(key, 0); }
		public static float GetFloat(string key) { return Get(key, 0f); }
		public static string GetString(string key) { return Get(key, ""); }
		public static void SetInt(string key, int value) { prefs[key] = value; }
		public static void SetFloat(string key, float value) { prefs[key] = value; }
		public static void SetString(string key, string value) { prefs[key] = value; }
		public static bool HasKey(string key) { return prefs.ContainsKey(key); }
		public static void DeleteAll() { prefs.Clear(); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		public static void InitState(int seed)
		{
			random = new System.Random(seed);
		}
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.Error.WriteLine(message);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// The screen size is fixed in portrait, where Unity reports the device's real screen.
		/// </summary>
		public static int width = 1080;
		public static int height = 1920;
	}
}

namespace UnityEngine.SceneManagement
{
	// Imported by the scripts, never called.
	public static class SceneManager
	{
	}
}

namespace UnityEngine.SocialPlatforms
{
	// Imported by the scripts, never called.
	public interface ISocialPlatform
	{
	}
}

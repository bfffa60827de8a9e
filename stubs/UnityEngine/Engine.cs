// Stand-in for the Unity 4 engine's frame loop, scenes and services (UnityEngine): Time, Input,
// Screen, Application, Resources, PlayerPrefs, Random, Debug. Not the engine: a plain replacement.
// The host drives it: it registers scene builders in Engine.Scenes and calls Engine.Frame().
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text.Encodings.Web;
using System.Text.Json;

namespace UnityEngine
{
	public static class Engine
	{
		internal enum Msg { Awake, OnEnable, Start, FixedUpdate, Update, OnGUI, OnDisable }

		/// <summary>Scene builders by name: each makes its scene's objects and sets their fields.</summary>
		public static Dictionary<string, Action> Scenes = new Dictionary<string, Action>();
		/// <summary>What the scripts threw during frames (the engine logs it and goes on).</summary>
		public static List<Exception> Errors = new List<Exception>();
		public static string loadedScene;

		internal static List<GameObject> objects = new List<GameObject>();
		static List<Behaviour> toStart = new List<Behaviour>();
		static List<Coroutine> coroutines = new List<Coroutine>();
		static List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
		static Dictionary<Type, MethodInfo[]> messages = new Dictionary<Type, MethodInfo[]>();
		internal static bool building;
		internal static string nextScene;
		internal static AsyncOperation loading;
		static float fixedTime;

		/// <summary>The live objects of the scene, in the order they were made.</summary>
		public static List<GameObject> Objects { get { return objects.FindAll(go => !go.destroyed); } }

		/// <summary>
		/// One frame: FixedUpdate steps of 0.02 s scaled by timeScale, each followed by the physics
		/// step, then Update, OnGUI, coroutines, destroys and a scene load that was asked for.
		/// </summary>
		public static void Frame()
		{
			Time.frameCount++;
			Input.NextFrame();
			float dt = Time.fixedDeltaTime * Time.timeScale;
			Time.time += dt;
			Time.realtimeSinceStartup += Time.fixedDeltaTime;
			fixedTime += dt;
			while (dt > 0 && fixedTime >= Time.fixedDeltaTime)
			{
				fixedTime -= Time.fixedDeltaTime;
				Time.inFixedStep = true;
				StartPending();
				Broadcast(Msg.FixedUpdate);
				Rigidbody.Step();
				Time.inFixedStep = false;
			}
			StartPending();
			Broadcast(Msg.Update);
			Broadcast(Msg.OnGUI);
			foreach (Coroutine co in coroutines.ToArray())
				if (coroutines.Contains(co) && Time.frameCount > co.frameYielded && Time.time >= co.resumeAt) Resume(co);
			foreach (var d in destroys.ToArray())
			{
				if (d.Value > Time.time) continue;
				destroys.Remove(d);
				DestroyNow(d.Key);
			}
			if (loading != null)
			{
				// activation takes a frame after it is allowed
				if (loading.activating) nextScene = loading.scene;
				else if (loading.progress < 0.9f) loading.progress = Mathf.Min(0.9f, loading.progress + 0.3f);
				else loading.activating = loading.allowSceneActivation;
			}
			if (nextScene != null) Load(nextScene);
		}

		/// <summary>Destroys every object not kept by DontDestroyOnLoad and builds the scene.</summary>
		public static void Load(string scene)
		{
			Action build;
			if (!Scenes.TryGetValue(scene, out build)) throw new ArgumentException("no scene " + scene);
			foreach (GameObject go in objects.ToArray())
				if (!go.keep && go.transform.parentT == null) DestroyNow(go);
			if (loading != null)
			{
				loading.progress = 1f;
				loading.isDone = true;
				loading = null;
			}
			nextScene = null;
			loadedScene = scene;
			int first = objects.Count;
			building = true;
			try { build(); }
			finally { building = false; }
			foreach (GameObject go in objects.GetRange(first, objects.Count - first))
				if (go.activeInHierarchy) Wake(go, false);
		}

		/// <summary>Destroys everything, kept objects too, and sets the clock and input back.</summary>
		public static void Reset()
		{
			foreach (GameObject go in objects.ToArray()) if (go.transform.parentT == null) DestroyNow(go);
			objects.Clear();
			toStart.Clear();
			coroutines.Clear();
			destroys.Clear();
			Errors.Clear();
			loading = null;
			nextScene = loadedScene = null;
			building = false;
			fixedTime = 0;
			Time.time = Time.realtimeSinceStartup = 0;
			Time.frameCount = 0;
			Time.timeScale = 1;
			Physics.gravity = new Vector3(0, -9.81f, 0);
			Input.Reset();
		}

		/// <summary>Takes the object and its children out of the scene: a prefab or resource.</summary>
		public static GameObject Prefab(GameObject go)
		{
			go.asset = true;
			objects.Remove(go);
			toStart.RemoveAll(b => b.go == (object)go);
			foreach (Transform child in go.transform.children) Prefab(child.gameObject);
			return go;
		}

		internal static void Register(GameObject go) { objects.Add(go); }

		internal static void Added(Component c)
		{
			var b = c as Behaviour;
			if (b == null || c.go.asset) return;
			toStart.Add(b);
			if (!building && c.go.activeInHierarchy) Wake(b);
		}

		// an object made by Instantiate wakes at once
		internal static void Started(GameObject go)
		{
			foreach (Component c in AllComponents(go))
				if (c is Behaviour) toStart.Add((Behaviour)c);
			if (!building && go.activeInHierarchy) Wake(go, true);
		}

		static void Wake(Behaviour b)
		{
			if (!b.awoken)
			{
				b.awoken = true;
				Call(b, Msg.Awake);
			}
			if (b.enabled && b.go.activeInHierarchy) Call(b, Msg.OnEnable);
		}

		static void Wake(GameObject go, bool children)
		{
			foreach (Component c in go.components.ToArray())
				if (c is Behaviour && !c.destroyed && go.activeInHierarchy) Wake((Behaviour)c);
			if (children)
				foreach (Transform t in go.transform.children.ToArray())
					if (t.go.active) Wake(t.go, true);
		}

		internal static void ActiveChanged(GameObject go, bool on)
		{
			if (go.asset) return;
			if (on && building) return;
			foreach (Component c in go.components.ToArray())
			{
				var b = c as Behaviour;
				if (b == null) continue;
				if (on) Wake(b);
				else if (b.awoken && b.enabled) Call(b, Msg.OnDisable);
			}
			if (!on) coroutines.RemoveAll(co => co.owner.go == (object)go);
			foreach (Transform t in go.transform.children.ToArray())
				if (t.go.active) ActiveChanged(t.go, on);
		}

		static IEnumerable<Component> AllComponents(GameObject go)
		{
			foreach (Component c in go.components) yield return c;
			foreach (Transform t in go.transform.children)
				foreach (Component c in AllComponents(t.go)) yield return c;
		}

		static void StartPending()
		{
			for (bool again = true; again; )
			{
				again = false;
				foreach (Behaviour b in toStart.ToArray())
				{
					if (b.IsNull) toStart.Remove(b);
					else if (!b.started && b.awoken && b.enabled && b.go.activeInHierarchy)
					{
						b.started = true;
						toStart.Remove(b);
						Call(b, Msg.Start);
						again = true;
					}
				}
			}
		}

		static void Broadcast(Msg msg)
		{
			foreach (GameObject go in objects.ToArray())
			{
				foreach (Component c in go.components.ToArray())
				{
					var b = c as Behaviour;
					if (b != null && b.started && b.enabled && !b.destroyed && go.activeInHierarchy) Call(b, msg);
				}
			}
		}

		/// <summary>Calls the script's own method for that message, if it has one.</summary>
		internal static void Call(Behaviour b, Msg msg)
		{
			if (b.calls == null)
			{
				MethodInfo[] found;
				Type type = b.GetType();
				if (!messages.TryGetValue(type, out found))
				{
					found = new MethodInfo[7];
					for (int i = 0; i < found.Length; i++) found[i] = FindMethod(type, ((Msg)i).ToString(), null);
					messages[type] = found;
				}
				b.calls = new Action[found.Length];
				for (int i = 0; i < found.Length; i++)
					if (found[i] != null && found[i].ReturnType == typeof(void)) b.calls[i] = (Action)found[i].CreateDelegate(typeof(Action), b);
			}
			Action call = b.calls[(int)msg];
			if (call == null) return;
			try { call(); }
			catch (Exception e) { Fail(e); }
		}

		static void Fail(Exception e)
		{
			Errors.Add(e);
			Console.Error.WriteLine(e);
		}

		/// <summary>The script's method of that name (private ones and base classes' too) taking no
		/// argument, or taking the value when one is given.</summary>
		internal static MethodInfo FindMethod(Type type, string name, object value)
		{
			for (Type t = type; t != null && t != typeof(MonoBehaviour); t = t.BaseType)
			{
				foreach (MethodInfo m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (m.Name != name) continue;
					ParameterInfo[] p = m.GetParameters();
					if (value == null ? p.Length == 0 : p.Length == 1 && p[0].ParameterType.IsInstanceOfType(value)) return m;
				}
			}
			return null;
		}

		internal static void Resume(Coroutine co)
		{
			bool more;
			try { more = co.routine.MoveNext(); }
			catch (Exception e) { Fail(e); more = false; }
			if (!more)
			{
				coroutines.Remove(co);
				return;
			}
			var wait = co.routine.Current as WaitForSeconds;
			co.frameYielded = Time.frameCount;
			co.resumeAt = wait != null ? Time.time + wait.seconds : 0f;
			if (!coroutines.Contains(co)) coroutines.Add(co);
		}

		internal static void Destroy(Object obj, float t)
		{
			if ((object)obj != null) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
		}

		static void DestroyNow(Object obj)
		{
			if (obj == null) return;
			var go = obj as GameObject;
			var c = obj as Component;
			if (go != null)
			{
				if (go.activeInHierarchy && !go.asset) ActiveChanged(go, false);
				foreach (Transform t in go.transform.children.ToArray()) DestroyNow(t.go);
				if (go.transform.parentT != null) go.transform.parentT.children.Remove(go.transform);
				foreach (Component part in go.components) part.destroyed = true;
				go.destroyed = true;
				objects.Remove(go);
			}
			else if (c != null)
			{
				var b = c as Behaviour;
				if (b != null && b.awoken && b.enabled && c.go.activeInHierarchy) Call(b, Msg.OnDisable);
				coroutines.RemoveAll(co => co.owner == (object)c);
				c.go.components.Remove(c);
				c.destroyed = true;
			}
			else obj.destroyed = true;
		}
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float fixedDeltaTime = 0.02f;
		public static float time;
		public static float realtimeSinceStartup;
		public static int frameCount;
		internal static bool inFixedStep;

		/// <summary>The fixed step inside FixedUpdate, else the frame's time scaled by timeScale.</summary>
		public static float deltaTime { get { return inFixedStep ? fixedDeltaTime : fixedDeltaTime * timeScale; } }
	}

	public enum KeyCode { None, Escape }

	/// <summary>Set by the host; Down and Up are true only in the frame in which the state changed.</summary>
	public static class Input
	{
		public static Vector3 mousePosition;
		/// <summary>Whether the pointer (mouse button 0) is down, as the host hands it in.</summary>
		public static bool touching;
		static bool wasTouching, touchDown, touchUp;
		static HashSet<KeyCode> keys = new HashSet<KeyCode>(), held = new HashSet<KeyCode>(), down = new HashSet<KeyCode>(), up = new HashSet<KeyCode>();

		public static void SetKey(KeyCode key, bool pressed)
		{
			if (pressed) keys.Add(key);
			else keys.Remove(key);
		}

		internal static void NextFrame()
		{
			touchDown = touching && !wasTouching;
			touchUp = !touching && wasTouching;
			wasTouching = touching;
			down = new HashSet<KeyCode>(keys);
			down.ExceptWith(held);
			up = new HashSet<KeyCode>(held);
			up.ExceptWith(keys);
			held = new HashSet<KeyCode>(keys);
		}

		internal static void Reset()
		{
			touching = wasTouching = touchDown = touchUp = false;
			mousePosition = Vector3.zero;
			keys.Clear();
			held.Clear();
			down.Clear();
			up.Clear();
		}

		public static bool GetMouseButton(int button) { return button == 0 && wasTouching; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && touchDown; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && touchUp; }
		public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
		public static bool GetKeyUp(KeyCode key) { return up.Contains(key); }
	}

	public static class Screen
	{
		public static int width = 1136;
		public static int height = 640;
	}

	public enum RuntimePlatform { WindowsEditor, Android }
	public enum SystemLanguage { English, Japanese }
	public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }

	public static class Application
	{
		/// <summary>The game is an Android game, so its Android branches run through the stand-ins.</summary>
		public static RuntimePlatform platform = RuntimePlatform.Android;
		public static List<string> openedURLs = new List<string>();

		public static SystemLanguage systemLanguage
		{
			get { return CultureInfo.CurrentUICulture.TwoLetterISOLanguageName == "ja" ? SystemLanguage.Japanese : SystemLanguage.English; }
		}

		public static string loadedLevelName { get { return Engine.loadedScene; } }

		public static void OpenURL(string url)
		{
			openedURLs.Add(url);
			Console.WriteLine("OpenURL " + url);
		}

		/// <summary>The scene loads at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.nextScene = name; }

		public static AsyncOperation LoadLevelAsync(string name)
		{
			Engine.loading = new AsyncOperation();
			Engine.loading.scene = name;
			return Engine.loading;
		}
	}

	/// <summary>progress rises over frames to 0.9 and holds there while allowSceneActivation is false.</summary>
	public class AsyncOperation
	{
		internal string scene;
		internal bool activating;
		public float progress;
		public bool isDone;
		public bool allowSceneActivation = true;
		public int priority;
	}

	public static class Resources
	{
		static Dictionary<string, Object> assets = new Dictionary<string, Object>();

		/// <summary>Registers an asset under its path; a GameObject becomes a prefab.</summary>
		public static void Register(string path, Object asset)
		{
			if (asset is GameObject) Engine.Prefab((GameObject)asset);
			assets[path] = asset;
		}

		public static Object Load(string path)
		{
			Object asset;
			assets.TryGetValue(path, out asset);
			return asset;
		}

		/// <summary>Given a component type, that component of the registered prefab.</summary>
		public static Object Load(string path, Type type)
		{
			Object asset = Load(path);
			if (asset is GameObject && typeof(Component).IsAssignableFrom(type)) return ((GameObject)asset).GetComponent(type);
			return asset;
		}
	}

	/// <summary>Kept in a file, when a path is set, so that the data lasts between runs. A key
	/// stored as one type reads as the default for another.</summary>
	public static class PlayerPrefs
	{
		public class Data
		{
			public Dictionary<string, int> ints { get; set; } = new Dictionary<string, int>();
			public Dictionary<string, float> floats { get; set; } = new Dictionary<string, float>();
			public Dictionary<string, string> strings { get; set; } = new Dictionary<string, string>();
		}

		static string file;
		static Data data;

		public static string path
		{
			get { return file; }
			set
			{
				file = value;
				data = file != null && File.Exists(file) && new FileInfo(file).Length > 0 ? JsonSerializer.Deserialize<Data>(File.ReadAllText(file)) : new Data();
			}
		}

		static Data Saved { get { return data ?? (data = new Data()); } }

		public static int GetInt(string key) { return GetInt(key, 0); }
		public static int GetInt(string key, int defaultValue) { int v; return Saved.ints.TryGetValue(key, out v) ? v : defaultValue; }
		public static float GetFloat(string key, float defaultValue) { float v; return Saved.floats.TryGetValue(key, out v) ? v : defaultValue; }
		public static string GetString(string key, string defaultValue) { string v; return Saved.strings.TryGetValue(key, out v) ? v : defaultValue; }

		public static void SetInt(string key, int value) { Remove(key); Saved.ints[key] = value; Save(); }
		public static void SetFloat(string key, float value) { Remove(key); Saved.floats[key] = value; Save(); }
		public static void SetString(string key, string value) { Remove(key); Saved.strings[key] = value; Save(); }

		static void Remove(string key)
		{
			Saved.ints.Remove(key);
			Saved.floats.Remove(key);
			Saved.strings.Remove(key);
		}

		public static void Save()
		{
			if (file != null) File.WriteAllText(file, JsonSerializer.Serialize(Saved, new JsonSerializerOptions { WriteIndented = true, Encoder = JavaScriptEncoder.UnsafeRelaxedJsonEscaping }));
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int seed { set { random = new System.Random(value); } }

		/// <summary>max excluded.</summary>
		public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }
		public static float value { get { return (float)random.NextDouble(); } }

		public static Vector2 insideUnitCircle
		{
			get
			{
				double angle = random.NextDouble() * 2 * Math.PI, r = Math.Sqrt(random.NextDouble());
				return new Vector2((float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)));
			}
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Console.Error.WriteLine(message); }
		public static void LogError(object message) { Console.Error.WriteLine("Error: " + message); }
	}

	public static class LayerMask
	{
		static string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "", "", "", "NoHit" };

		public static int NameToLayer(string layerName) { return Array.IndexOf(layers, layerName); }
	}
}

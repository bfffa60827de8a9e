// Stand-in for the Unity 4 engine's rendering, text, sound, GUI, web and Java bridge parts
// (UnityEngine). Not the engine: nothing is drawn or heard; each part keeps what it was told.
using System;
using System.Collections.Generic;
using System.Text;

namespace UnityEngine
{
	public class Material : Object
	{
		public Color color = Color.white;
	}

	public class Renderer : Component
	{
		public bool enabled = true;
		Material own;

		public Material material { get { return own ?? (own = new Material()); } set { own = value; } }

		internal override void Rebind(GameObject owner)
		{
			base.Rebind(owner);
			if (own != null) own = new Material { color = own.color };
		}
	}

	public class MeshRenderer : Renderer { }

	[RequireComponent(typeof(MeshRenderer))]
	public class TextMesh : Component
	{
		public string text = "";
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public bool isStopped { get { return !isPlaying; } }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		/// <summary>The effects played, in order.</summary>
		public List<AudioClip> played = new List<AudioClip>();
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
		public void PlayOneShot(AudioClip effect) { played.Add(effect); }
	}

	public class Texture2D : Object
	{
		public int width, height;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	public class GUIStyleState
	{
		public Texture2D background;
	}

	public class GUIStyle
	{
		public GUIStyleState normal = new GUIStyleState(), focused = new GUIStyleState(), active = new GUIStyleState(), hover = new GUIStyleState();
	}

	public class GUISettings
	{
		public Color cursorColor;
	}

	public class GUISkin : Object
	{
		public GUISettings settings = new GUISettings();
		Dictionary<string, GUIStyle> styles = new Dictionary<string, GUIStyle>();

		public GUIStyle GetStyle(string styleName)
		{
			GUIStyle style;
			if (!styles.TryGetValue(styleName, out style)) styles[styleName] = style = new GUIStyle();
			return style;
		}
	}

	public static class GUI
	{
		public static GUISkin skin = new GUISkin();
		public static Matrix4x4 matrix;
		/// <summary>Keyboard text the host typed and no text field has taken yet.</summary>
		public static string typed = "";

		/// <summary>The text with what was typed since the last call appended, cut to maxLength.</summary>
		public static string TextField(Rect position, string text, int maxLength)
		{
			text += typed;
			typed = "";
			return text.Length > maxLength ? text.Substring(0, maxLength) : text;
		}
	}

	public static class WWW
	{
		public static string EscapeURL(string s, Encoding e) { return System.Web.HttpUtility.UrlEncode(s, e); }
	}

	/// <summary>
	/// A Java object: each call goes to the stand-in registered under its Java class name, which
	/// answers by method name.
	/// </summary>
	public class AndroidJavaObject
	{
		public static Dictionary<string, Func<string, object[], object>> javaClasses = RankingServer.JavaClasses();
		readonly string className;

		public AndroidJavaObject(string className, params object[] args) { this.className = className; }

		public void Call(string methodName, params object[] args) { Send(methodName, args); }
		public T Call<T>(string methodName, params object[] args) { return (T)Send(methodName, args); }
		public void CallStatic(string methodName, params object[] args) { Send(methodName, args); }
		public T GetStatic<T>(string fieldName) { return (T)Send(fieldName, new object[0]); }

		object Send(string member, object[] args)
		{
			Func<string, object[], object> java;
			if (!javaClasses.TryGetValue(className, out java)) throw new InvalidOperationException("no Java class " + className);
			return java(member, args);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}

	public static class AndroidJNI
	{
		public static int AttachCurrentThread() { return 0; }
	}
}

namespace UnityEngine.SocialPlatforms
{
	// the namespace that the title's scripts import; nothing of it is called
	public enum TimeScope { Today, Week, AllTime }
}

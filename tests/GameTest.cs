using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using Xunit;

// the engine stand-in is static: one test at a time
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Each test starts the engine afresh with the host's scenes, its own PlayerPrefs file, the English
/// UI and a fixed random seed; it fails if a script threw during its frames.
/// </summary>
public abstract class GameTest : IDisposable
{
	readonly string prefs = Path.Combine(Path.GetTempPath(), Guid.NewGuid() + ".json");

	protected GameTest()
	{
		Engine.Reset();
		StandIn.Reset();
		Scenes.Register();
		PlayerPrefs.path = prefs;
		UnityEngine.Random.seed = 7;
		Define.GAME_MODE = 0;
		Define.DEFINE_WHITE_MODE_FLG = Define.DEFINE_DROID_MODE_FLG = false;
		CultureInfo.CurrentUICulture = new CultureInfo("en-US");
	}

	public void Dispose()
	{
		File.Delete(prefs);
		Assert.Empty(Engine.Errors);
	}

	/// <summary>Typed commands, as the host takes them.</summary>
	protected static void Run(params string[] lines)
	{
		foreach (string line in lines) Program.Run(line);
	}

	protected static void Frames(int n) { Run("wait " + n); }

	protected static void Load(string scene)
	{
		Engine.Load(scene);
		Engine.Frame();
	}

	protected static GameObject Obj(string name) { return Engine.Objects.Find(go => go.name == name); }
	protected static T Get<T>(string name) where T : Component { return Obj(name).GetComponent<T>(); }
	protected static string Text(string name) { return Get<TextMesh>(name).text; }
	protected static string SpriteName(string name) { return Get<tk2dBaseSprite>(name).CurrentSpriteName; }
	protected static bool Active(string name) { return Obj(name) != null && Obj(name).activeInHierarchy; }
	protected static bool Called(string call) { return StandIn.calls.Contains(call); }

	/// <summary>
	/// The run after the countdown. The blank start section has no ground to stand on, so the
	/// player is held up.
	/// </summary>
	protected static Player Launched()
	{
		Load("GameScene");
		var player = Get<Player>("Player");
		player.rigidbody.useGravity = false;
		player.rigidbody.velocity = Vector3.zero;
		Frames(155);
		return player;
	}

	/// <summary>A stage object as a map section holds it: tagged, with a trigger.</summary>
	protected static GameObject Item(string tag, float x, float y)
	{
		var go = new GameObject(tag);
		go.tag = tag;
		go.AddComponent<BoxCollider>().isTrigger = true;
		go.transform.position = new Vector3(x, y, 0);
		return go;
	}

	protected static void Near(Vector3 expected, Vector3 actual)
	{
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, expected + " != " + actual);
	}

	protected static int Lives(Player player) { return System.Array.FindAll(player.life_sprite, l => l.activeSelf).Length; }

	/// <summary>A contact as the physics engine reports it: the message to both objects.</summary>
	protected static void Contact(string message, Component a, Component b)
	{
		bool trigger = message.StartsWith("OnTrigger");
		a.gameObject.SendMessage(message, trigger ? (object)b.collider : new Collision(b.collider), SendMessageOptions.DontRequireReceiver);
		b.gameObject.SendMessage(message, trigger ? (object)a.collider : new Collision(a.collider), SendMessageOptions.DontRequireReceiver);
	}
}

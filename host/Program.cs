/*
 * Drives the game from standard input. Main points PlayerPrefs at a file, registers the scene
 * builders and loads Title, then passes each line to Run until input ends, and saves the prefs
 * once at the end. Run turns each command into engine calls: most set Input or GUI state and then
 * advance one or more frames with Engine.Frame, while show and prefs only print.
 */
using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: plays the engine's part. Loads the Title scene, then reads typed commands, one a
/// line, runs the frames (50 to a second of game time) and hands the player's input to the game.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		PlayerPrefs.path = args.Length > 0 ? args[0] : "PlayerPrefs.json";
		Scenes.Register();
		Engine.Load("Title");
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			// A failing command, such as one with a missing argument or a number that does not
			// parse, prints its message after "! " and the loop goes on.
			try { Run(line.Trim()); }
			catch (Exception e) { Console.WriteLine("! " + e.Message); }
		}
		PlayerPrefs.Save();
	}

	/// <summary>Runs one typed command.</summary>
	public static void Run(string line)
	{
		// The line splits into at most three parts, so the last part keeps its spaces: "press
		// Pause OnClick x" gives w[2] = "OnClick x".
		string[] w = line.Split(' ', 3, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		Console.WriteLine("> " + line);
		switch (w[0])
		{
		case "press":
			GameObject target = GameObject.Find(w[1]);
			if (target == null) Console.WriteLine("! no active object " + w[1]);
			else target.SendMessage(w[2]);
			break;
		case "touch":
		case "move":
			Input.mousePosition = new Vector3(float.Parse(w[1]), float.Parse(w[2]), 0);
			Input.touching = true;
			Engine.Frame();
			break;
		case "release":
			Input.touching = false;
			Engine.Frame();
			break;
		case "key":
			Input.SetKey(KeyCode.Escape, true);
			Engine.Frame();
			Input.SetKey(KeyCode.Escape, false);
			Engine.Frame();
			break;
		case "type":
			// Takes all the text after "type ", inner spaces included, rather than w[1].
			GUI.typed += line.Substring(5);
			Engine.Frame();
			break;
		case "wait":
			for (int i = int.Parse(w[1]); i > 0; i--) Engine.Frame();
			break;
		case "show":
			Show();
			break;
		case "prefs":
			PlayerPrefs.Save();
			Console.WriteLine(File.ReadAllText(PlayerPrefs.path));
			break;
		default:
			Console.WriteLine("! commands: press <object> <Method>, touch <x> <y>, move <x> <y>, release, key escape, type <text>, wait <frames>, show, prefs");
			break;
		}
	}

	/// <summary>The loaded scene, then each active object's text, number or sprite.</summary>
	public static void Show()
	{
		Console.WriteLine("scene " + Application.loadedLevelName);
		foreach (GameObject go in Engine.Objects)
		{
			// Digit sprites under a Num are skipped because the Num itself prints the whole
			// number.
			if (!go.activeInHierarchy || go.transform.parent != null && go.transform.parent.GetComponent<Num>() != null) continue;
			string shown = Shown(go);
			if (shown != null) Console.WriteLine("  " + go.name + ": " + shown);
		}
		Console.WriteLine("  status bar: " + SA_StatusBar.text);
	}

	static string Shown(GameObject go)
	{
		// hidden: switched off, scaled away or clear
		Vector3 scale = go.transform.lossyScale;
		if (go.renderer != null && !go.renderer.enabled || scale.x == 0 || scale.y == 0) return null;
		var gauge = go.GetComponent<LineGauge>();
		if (gauge != null) return "ink " + gauge.Point.ToString("F3");
		var num = go.GetComponent<Num>();
		if (num != null) return num.num.ToString();
		var text = go.GetComponent<TextMesh>();
		if (text != null) return text.text == "" ? null : "\"" + text.text + "\"";
		var mesh = go.GetComponent<tk2dTextMesh>();
		if (mesh != null) return mesh.shownText == "" ? null : "\"" + mesh.shownText + "\"";
		// This is checked before tk2dBaseSprite, which an animated sprite also matches, so the
		// clip name is shown instead of the sprite name.
		var anime = go.GetComponent<tk2dAnimatedSprite>();
		if (anime != null) return "[" + anime.CurrentClip + "]";
		var sprite = go.GetComponent<tk2dBaseSprite>();
		return sprite != null && sprite.color.a > 0 ? "[" + sprite.CurrentSpriteName + "]" : null;
	}
}

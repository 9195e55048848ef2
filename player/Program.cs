/*
 * Reads commands from standard input and drives the engine one frame at a time to answer them.
 * Main restores PlayerPrefs, installs Scenes.Load as the scene builder and builds Splash. It then
 * passes each non-blank line, split into words, to Command until input ends, and saves
 * PlayerPrefs. Show and Text print an object's component state by reflection.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The host's part: loads the Splash scene, then runs frames and turns typed lines into input.
/// PlayerPrefs live in the file named by the first argument, as a device keeps them.
/// </summary>
public static class Program
{
	public static void Main(string[] args)
	{
		if (args.Length > 0) PlayerPrefs.Load(args[0]);
		Engine.SceneLoader = Scenes.Load;
		Application.LoadLevel("Splash");
		// The load asked for above only happens at the end of a frame, so one step is needed
		// before any command sees Splash.
		Engine.Step();
		for (string line; (line = Console.ReadLine()) != null; )
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (words.Length > 0) Command(words);
		}
		PlayerPrefs.Save();
	}

	static void Command(string[] w)
	{
		GameObject target = null;
		if (w.Length > 1 && (w[0] == "tap" || w[0] == "send" || w[0] == "show"))
		{
			// An active object with the name wins; an inactive one is used only when no active one
			// has that name.
			target = Engine.Objects.FirstOrDefault(g => g.name == w[1] && g.activeSelf) ?? Engine.Objects.FirstOrDefault(g => g.name == w[1]);
			if (target == null) { Console.WriteLine("no object named " + w[1]); return; }
		}
		// Every word after the first becomes a number, or NaN if it does not parse, so "drag 1 2 x
		// 4" fails the NaN check below.
		float[] n = w.Skip(1).Select(s => float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f) ? f : float.NaN).ToArray();
		// "wait 2" runs Math.Round(2 * 30) = 60 frames.
		if (w[0] == "wait" && n.Length == 1 && !float.IsNaN(n[0])) Engine.Run(n[0]);
		else if (w[0] == "tap" && w.Length == 2) Engine.Tap(target);
		else if (w[0] == "drag" && n.Length == 4 && !n.Any(float.IsNaN)) Engine.Drag(new Vector2(n[0], n[1]), new Vector2(n[2], n[3]));
		else if (w[0] == "key" && w.Length == 2 && Enum.TryParse(w[1], out KeyCode key)) Engine.Key(key);
		else if (w[0] == "load" && w.Length == 2 && Scenes.Has(w[1]))
		{
			Application.LoadLevel(w[1]);
			Engine.Step();
		}
		else if (w[0] == "send" && (w.Length == 3 || w.Length == 4))
		{
			// A scene load that the call asks for happens at the end of this frame.
			target.SendMessage(w[2], w.Length == 4 ? w[3] : null);
			// This step is the frame at whose end a requested load is carried out.
			Engine.Step();
		}
		else if (w[0] == "show" && w.Length == 2) Show(target);
		else if (w[0] == "prefs" && w.Length == 1)
		{
			foreach (var kv in PlayerPrefs.values) Console.WriteLine(kv.Key + "=" + kv.Value);
		}
		else Console.WriteLine("unknown command: " + string.Join(" ", w));
	}

	static void Show(GameObject g)
	{
		Transform t = g.transform;
		Console.WriteLine(g.name + ": active=" + g.activeSelf + " position=" + t.position + " rotation=" + t.eulerAngles + " scale=" + t.localScale + " timeScale=" + Time.timeScale);
		const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.DeclaredOnly;
		// DeclaredOnly lists only the fields and properties declared on the component's own class,
		// not inherited ones.
		foreach (Component c in g.components.Where(c => !(c is Transform)))
		{
			var values = c.GetType().GetFields(flags).Select(f => f.Name + "=" + Text(f.GetValue(c)))
				.Concat(c.GetType().GetProperties(flags & ~BindingFlags.Static).Select(p => p.Name + "=" + Text(p.GetValue(c))));
			if (c is GUITexture texture) values = values.Append("screenRect=" + texture.GetScreenRect());
			Console.WriteLine("  " + c.GetType().Name + ": " + string.Join(", ", values));
		}
	}

	static string Text(object value)
	{
		// Checked first so that a destroyed object, equal to null under Unity's comparison, prints
		// null.
		if (value is UnityEngine.Object o) return o == null ? "null" : o.name;
		// Strings come before the IEnumerable case, which would otherwise print them as lists of
		// characters.
		if (value is string s) return s;
		if (value is IEnumerable items) return "[" + string.Join(", ", items.Cast<object>().Select(Text)) + "]";
		return value == null ? "null" : Convert.ToString(value, CultureInfo.InvariantCulture);
	}
}

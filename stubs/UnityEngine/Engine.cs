// Stand-in for the Unity engine: the frame loop, scene loading and typed input. This class is the
// stand-in's own surface for player/ and the tests; Unity has no such class.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		internal class Pending { public MonoBehaviour target; public string method; public float due; }

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static readonly HashSet<GameObject> kept = new HashSet<GameObject>();
		internal static readonly List<Object> destroyQueue = new List<Object>();
		internal static readonly List<Pending> invokes = new List<Pending>();
		internal static bool loading;
		internal static string pendingLevel;

		/// <summary>Builds the objects of the named scene; player/ sets it.</summary>
		public static Action<string> SceneLoader;

		/// <summary>Every live object, active or not.</summary>
		public static IReadOnlyList<GameObject> Objects { get { return objects; } }

		public static void Step() { Step(null); }

		public static void Run(float seconds)
		{
			for (int i = 0; i < Math.Round(seconds * 30); i++) Step();
		}

		public static void Key(KeyCode key)
		{
			Input.keyDown = key;
			Step();
		}

		/// <summary>A press on the centre of the object's GUITexture (or at 0,0), then a release.</summary>
		public static void Tap(GameObject target)
		{
			var texture = target.GetComponent<GUITexture>();
			Rect r = texture ? texture.GetScreenRect() : new Rect(0, 0, 0, 0);
			Input.mousePosition = new Vector3(r.x + r.width / 2, r.y + r.height / 2, 0);
			Input.mouseDown = Input.mouseHeld = true;
			Step(target);
			Input.mouseHeld = false;
			Input.mouseUp = true;
			Step();
		}

		public static void Drag(Vector2 from, Vector2 to)
		{
			Input.mousePosition = from;
			Input.mouseDown = Input.mouseHeld = true;
			Step();
			for (int i = 1; i <= 10; i++)
			{
				Input.mousePosition = (Vector3)from + ((Vector3)to - from) * (i / 10f);
				Step();
			}
			Input.mouseHeld = false;
			Input.mouseUp = true;
			Step();
		}

		/// <summary>Destroys everything and clears saved values, input and time, for tests.</summary>
		public static void Reset()
		{
			foreach (var g in objects.ToList()) Remove(g);
			kept.Clear();
			destroyQueue.Clear();
			invokes.Clear();
			PlayerPrefs.values.Clear();
			Input.keyDown = null;
			Input.mouseDown = Input.mouseUp = Input.mouseHeld = false;
			Time.time = Time.deltaTime = 0;
			Time.timeScale = 1;
			Application.loadedLevelName = null;
			pendingLevel = null;
		}

		static void Step(GameObject mouseTarget)
		{
			Time.deltaTime = Time.timeScale / 30f;
			Time.time += Time.deltaTime;
			var frame = objects.Where(g => g.activeSelf).SelectMany(g => g.components).OfType<MonoBehaviour>().Where(c => c.awoken).ToList();
			foreach (var c in frame.Where(c => !c.started))
			{
				if (Live(c)) { c.started = true; Send(c, "Start"); }
			}
			if (mouseTarget != null && mouseTarget.activeSelf) mouseTarget.SendMessage("OnMouseDown");
			foreach (var c in frame)
			{
				if (Live(c) && c.started) Send(c, "Update");
			}
			for (Pending p; (p = invokes.Where(i => i.due <= Time.time).OrderBy(i => i.due).FirstOrDefault()) != null; )
			{
				invokes.Remove(p);
				if (!p.target.destroyed) Send(p.target, p.method);
			}
			foreach (var o in destroyQueue.ToList()) Remove(o);
			destroyQueue.Clear();
			Input.keyDown = null;
			Input.mouseDown = Input.mouseUp = false;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				Load(level);
			}
		}

		static void Load(string level)
		{
			foreach (var g in objects.Where(g => !kept.Contains(g)).ToList()) Remove(g);
			invokes.RemoveAll(i => i.target.destroyed);
			Application.loadedLevelName = level;
			int first = objects.Count;
			loading = true;
			try { SceneLoader(level); }
			finally { loading = false; }
			foreach (var g in objects.Skip(first).Where(g => g.activeSelf).ToList())
			{
				foreach (var c in g.components.ToList()) Wake(c);
			}
		}

		static bool Live(MonoBehaviour c) { return !c.destroyed && c.enabled && c.gameObject.activeSelf; }

		static void Remove(Object o)
		{
			o.destroyed = true;
			if (o is GameObject g)
			{
				foreach (var c in g.components) c.destroyed = true;
				objects.Remove(g);
				kept.Remove(g);
			}
			else if (o is Component c) c.gameObject.components.Remove(c);
		}

		internal static void Wake(Component c)
		{
			if (!c.awoken) { c.awoken = true; Send(c, "Awake"); }
			Send(c, "OnEnable");
		}

		/// <summary>Calls the named method, private or public, as Unity sends its messages. As in
		/// Unity, an exception in a script is logged and the frame goes on.</summary>
		internal static void Send(Component c, string method, object arg = null)
		{
			if (!(c is MonoBehaviour) || c.destroyed) return;
			MethodInfo m = c.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m == null) return;
			try { m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { arg }); }
			catch (TargetInvocationException e) { Console.WriteLine("exception in " + c.GetType().Name + "." + method + ": " + e.InnerException); }
		}
	}
}

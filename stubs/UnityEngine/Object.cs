// Stand-in for the Unity engine: objects, components and the messages the engine sends them.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		internal bool destroyed;

		public static bool operator ==(Object a, Object b)
		{
			bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
			return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
		}
		public static bool operator !=(Object a, Object b) { return !(a == b); }
		public static implicit operator bool(Object o) { return o != null; }
		public override bool Equals(object o) { return o is Object other && this == other; }
		public override int GetHashCode() { return base.GetHashCode(); }

		public static void Destroy(Object o) { Engine.destroyQueue.Add(o); }
		public static void DontDestroyOnLoad(Object o) { Engine.kept.Add(o is Component c ? c.gameObject : (GameObject)o); }

		public static T FindObjectOfType<T>() where T : Object { return (T)FindObjectOfType(typeof(T)); }
		public static Object FindObjectOfType(Type type)
		{
			return Engine.objects.Where(g => g.activeSelf).SelectMany(g => g.components).FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c));
		}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();
		public Transform transform;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
			Engine.objects.Add(this);
		}

		public void SetActive(bool value)
		{
			if (activeSelf == value) return;
			activeSelf = value;
			if (Engine.loading) return;
			foreach (var c in components.ToList())
			{
				if (value) Engine.Wake(c); else Engine.Send(c, "OnDisable");
			}
		}

		public T AddComponent<T>() where T : Component
		{
			var c = (T)Activator.CreateInstance(typeof(T));
			c.gameObject = this;
			// Copied once, so renaming the GameObject later leaves this stale; in Unity a
			// component's name is always its GameObject's name.
			c.name = name;
			components.Add(c);
			if (activeSelf && !Engine.loading) Engine.Wake(c);
			return c;
		}

		public T GetComponent<T>() where T : Component
		{
			return (T)components.FirstOrDefault(c => !c.destroyed && c is T);
		}

		public void SendMessage(string method, object arg = null)
		{
			foreach (var c in components.ToList()) Engine.Send(c, method, arg);
		}

		/// <summary>
		/// A tag that was never defined gives an empty array in this stub, whereas Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag(string tag)
		{
			return Engine.objects.Where(g => g.activeSelf && g.tag == tag).ToArray();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform { get { return gameObject.transform; } }
		internal bool awoken, started;
		public T GetComponent<T>() where T : Component { return gameObject.GetComponent<T>(); }
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Setting enabled here is a plain field write that sends no OnEnable or OnDisable, unlike
		/// Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void Invoke(string method, float seconds)
		{
			Engine.invokes.Add(new Engine.Pending { target = this, method = method, due = Time.time + seconds });
		}

		public static void print(object message) { Console.WriteLine(message); }
	}

	public class Transform : Component
	{
		public Vector3 position;
		public Vector3 localScale = Vector3.one;
		public Vector3 eulerAngles;

		public void LookAt(Vector3 point)
		{
			Vector3 d = point - position;
			float yaw = (float)(Math.Atan2(d.x, d.z) * 180 / Math.PI);
			float pitch = (float)(-Math.Atan2(d.y, Math.Sqrt(d.x * d.x + d.z * d.z)) * 180 / Math.PI);
			eulerAngles = Wrap(new Vector3(pitch, yaw, 0));
		}

		public void Rotate(Vector3 angles) { eulerAngles = Wrap(eulerAngles + angles); }

		static Vector3 Wrap(Vector3 v)
		{
			Func<float, float> w = a => (a % 360 + 360) % 360;
			return new Vector3(w(v.x), w(v.y), w(v.z));
		}
	}
}

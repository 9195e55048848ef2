// Stand-in for the Unity engine: the built-in components the scripts use. Nothing is drawn or
// played; each keeps the state that the scripts set, for the player's show command.
using System.Collections.Generic;

namespace UnityEngine
{
	public class GUITexture : Behaviour
	{
		public Color color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		public Rect pixelInset = new Rect(-60, -30, 120, 60);

		public Rect GetScreenRect()
		{
			Vector3 p = transform.position;
			return new Rect(p.x * Screen.width + pixelInset.x, p.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
		}
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Texture : Object { }

	public class Cubemap : Texture { }

	public class Light : Behaviour
	{
		public Color color = new Color(1, 1, 1, 1);
		public Texture cookie;
	}

	public class ParticleSystem : Component
	{
		public bool isPlaying { get; private set; }
		public void Play() { isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class AudioSource : Behaviour
	{
		public bool isPlaying { get; private set; }
		/// <summary>
		/// In this stub isPlaying becomes true and stays true; in Unity it is false with no clip
		/// and turns false when the clip ends.
		/// </summary>
		public void Play() { isPlaying = true; }
	}

	public class Animation : Behaviour
	{
		public bool isPlaying { get; private set; }
		public string clip { get; private set; }
		public void Play(string animation) { clip = animation; isPlaying = true; }
		public void Stop() { isPlaying = false; }
	}

	public class Animator : Behaviour
	{
		public readonly Dictionary<string, int> integers = new Dictionary<string, int>();
		public void SetInteger(string name, int value) { integers[name] = value; }
	}
}

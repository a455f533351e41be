// Stand-in for Unity's rendering, animation and sound components: they keep their state and show or play nothing.
using System.Collections.Generic;

namespace UnityEngine
{
	// A blank placeholder that carries only the name of what it shows.
	public class Sprite : Object
	{
		public Sprite(string name) { this.name = name; }
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class TrailRenderer : Component
	{
		public float time;
	}

	public class Animator : Behaviour
	{
		Dictionary<string, int> integers = new Dictionary<string, int>();
		public string state = "Idle";

		public void SetInteger(string name, int value) => integers[name] = value;
		public void Play(string state_name) => state = state_name;
	}

	public class AudioClip : Object
	{
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public void Play() { }
	}

	public static class AudioListener
	{
		public static bool pause;
	}
}

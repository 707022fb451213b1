// Stand-in for Unity: the engine's components, settings and services that the scripts call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	[AttributeUsage (AttributeTargets.Field)]
	public class SerializeField : Attribute
	{
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;

		public void Play () => Debug.Log ("AudioSource.Play " + clip?.name);
	}

	public class Camera : Behaviour
	{
	}

	// Legacy animation: records which clip plays.
	public class Animation : Behaviour
	{
		public string playing;

		public void Play (string clipName)
		{
			playing = clipName;
			Debug.Log ("Animation.Play " + clipName);
		}

		public void Stop (string clipName)
		{
			if (playing == clipName)
				playing = null;
		}
	}

	// Runs its clip in scaled time while active and enabled; at the clip's length it sends the end
	// event to its object's behaviours once, as an animation event does.
	public class Animator : Behaviour
	{
		public float length;
		public string endEvent;
		internal float clipTime;
	}

	public class Texture : Object
	{
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material[] materials;
	}

	// A box of size around its object's position.
	public class Collider : Component
	{
		public Vector3 size = Vector3.one;
	}

	public static class RenderSettings
	{
		public static Material skybox;
		public static bool fog;
	}

	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }

		public static float time { get; internal set; }
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Application
	{
		public static void LoadLevel (string name) => Engine.PendingLevel = name;
	}

	public static class PlayerPrefs
	{
		internal static readonly SortedDictionary<string, int> Ints = new SortedDictionary<string, int> (StringComparer.Ordinal);

		public static int GetInt (string key, int defaultValue = 0) => Ints.TryGetValue (key, out int v) ? v : defaultValue;

		public static void SetInt (string key, int value) => Ints [key] = value;
	}

	public static class Resources
	{
		// A Sprite named after the file when Resources/<path>.png is beside the build.
		public static Object Load (string path, Type type)
		{
			string file = Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png");
			return type == typeof(Sprite) && File.Exists (file) ? new Sprite { name = Path.GetFileName (path) } : null;
		}
	}
}

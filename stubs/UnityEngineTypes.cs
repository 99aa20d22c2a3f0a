// Stand-in for Unity's engine (namespace UnityEngine): values, assets, audio, JSON and the project's
// Resources folder, as plain in-memory objects. It is not Unity's code: no rendering and no sound
// device; an AudioSource logs what it would play.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
	}

	// Held as Euler angles in degrees from 0 to 360, which is all that the scripts turn.
	public struct Quaternion
	{
		public Vector3 eulerAngles;
		public static Quaternion identity => new Quaternion();
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(Wrap(x), Wrap(y), Wrap(z)) };
		static float Wrap(float a) => (a % 360 + 360) % 360;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
	}

	public static class Mathf
	{
		public static float Abs(float f) => Math.Abs(f);
		public static float Min(float a, float b) => Math.Min(a, b);
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
		public static void LogError(object message) => Console.WriteLine("Error: " + message);
	}

	public class MultilineAttribute : Attribute { }

	public static class Application
	{
		static string path = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "EscapeAdventure");

		// Created on first use; a test or the example points it at a folder of its own.
		public static string persistentDataPath
		{
			get { Directory.CreateDirectory(path); return path; }
			set => path = value;
		}

		public static void OpenURL(string url) => Debug.Log("[open url] " + url);
	}

	// Hands on to System.Text.Json over public fields: keys missing from the text keep their
	// defaults, and bad JSON throws.
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };
		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);
	}

	public class Sprite : Object { }
	public class AudioClip : Object { }
	public class TextAsset : Object { public string text; }

	/// <summary>
	/// Reads the Resources folder copied beside the program: an image gives a Sprite, a sound an
	/// AudioClip, any other file a TextAsset, each named after its file. Prefabs, like scenes, are not
	/// written: the host registers a GameObject under its path.
	/// </summary>
	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static void Register(string path, GameObject prefab)
		{
			prefab.MakeAsset();
			assets[path] = prefab;
		}

		public static Object Load(string path)
		{
			if (assets.TryGetValue(path, out Object asset)) return asset;
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
			string file = Directory.Exists(dir) ? Directory.GetFiles(dir, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
			if (file == null) return null;
			string name = Path.GetFileNameWithoutExtension(file);
			switch (Path.GetExtension(file).ToLowerInvariant())
			{
				case ".png": case ".jpg": asset = new Sprite { name = name }; break;
				case ".wav": case ".ogg": case ".mp3": asset = new AudioClip { name = name }; break;
				default: asset = new TextAsset { name = name, text = File.ReadAllText(file) }; break;
			}
			return assets[path] = asset;
		}

		public static T Load<T>(string path) where T : Object => Load(path) as T;
	}

	public class Canvas : Behaviour { }

	public class Animator : Behaviour
	{
		public string trigger;
		public void SetTrigger(string name) => trigger = name;
	}

	// Logs what it would play; there is no sound device here.
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool loop;
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
			Debug.Log("[audio] play " + clip?.name + (loop ? " (loop)" : "") + " at volume " + volume);
		}

		public void Stop()
		{
			if (isPlaying) Debug.Log("[audio] stop " + clip?.name);
			isPlaying = false;
		}

		public void PlayOneShot(AudioClip clip) => Debug.Log("[audio] one shot " + clip?.name + " at volume " + volume);
	}
}

namespace UnityEngine.UI
{
	public class Image : Behaviour
	{
		public Sprite sprite;
		public Color color = new Color(1, 1, 1, 1);
	}

	public class Text : Behaviour
	{
		public string text = "";
	}
}

namespace UnityEngine.SceneManagement
{
	public struct Scene
	{
		public string name { get; internal set; }
	}

	public static class SceneManager
	{
		static Scene active;

		// Raised after a load, so that the host lays out the new scene.
		public static event Action<Scene> sceneLoaded;

		public static Scene GetActiveScene() => active;

		// Destroys the scene's objects but those kept by DontDestroyOnLoad.
		public static void LoadScene(string sceneName)
		{
			foreach (GameObject g in GameObject.scene.Where(g => g.transform.parent == null && !g.keep).ToList()) g.DestroyTree();
			active = new Scene { name = sceneName };
			Debug.Log("[scene] " + sceneName);
			sceneLoaded?.Invoke(active);
		}

		internal static void Clear()
		{
			active = new Scene();
			sceneLoaded = null;
		}
	}
}

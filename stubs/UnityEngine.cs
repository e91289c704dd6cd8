// Stand-in for the game engine (UnityEngine): only the members that the scripts and example/ call.
// There is no speaker and no browser here: AudioSource keeps its state and prints what it plays,
// Application.OpenURL prints the link.
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;
		bool destroyed;
		
		public static implicit operator bool(Object obj)
		{
			return (object)obj != null && !obj.destroyed;
		}
		
		/// <summary>
		/// Marks the object destroyed at once and prints its name, whereas Unity destroys it only
		/// after the current Update loop.
		/// </summary>
		public static void Destroy(Object obj)
		{
			obj.destroyed = true;
			System.Console.WriteLine("Destroyed " + obj.name);
		}
	}
	
	public class Component : Object
	{
		public GameObject gameObject;
		
		public Transform transform
		{
			get { return gameObject.transform; }
		}
		
		public T GetComponent<T>() where T : Component
		{
			return gameObject.GetComponent<T>();
		}
	}
	
	public class Behaviour : Component
	{
		public bool enabled = true;
	}
	
	public class MonoBehaviour : Behaviour
	{
	}
	
	public class GameObject : Object
	{
		public Transform transform;
		public bool activeSelf = true;
		List<Component> components = new List<Component>();
		
		public GameObject()
		{
			transform = AddComponent<Transform>();
		}
		
		public GameObject gameObject
		{
			get { return this; }
		}
		
		public bool activeInHierarchy
		{
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}
		
		public void SetActive(bool value)
		{
			activeSelf = value;
		}
		
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}
		
		public T GetComponent<T>() where T : Component
		{
			return components.OfType<T>().FirstOrDefault();
		}
		
		public T[] GetComponents<T>() where T : Component
		{
			return components.OfType<T>().ToArray();
		}
	}
	
	public class Transform : Component
	{
		public Vector3 localPosition;
		public Transform parent;
		
		public Vector3 position
		{
			get { return parent == null ? localPosition : parent.position + localPosition; }
			set { localPosition = parent == null ? value : value - parent.position; }
		}
	}
	
	public struct Vector2
	{
		public float x, y;
		
		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
		
		public static implicit operator Vector3(Vector2 v)
		{
			return new Vector3(v.x, v.y, 0);
		}
	}
	
	public struct Vector3
	{
		public float x, y, z;
		
		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
		
		public static Vector3 operator +(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}
		
		public static Vector3 operator -(Vector3 a, Vector3 b)
		{
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}
		
		public static float Distance(Vector3 a, Vector3 b)
		{
			Vector3 d = a - b;
			return (float)System.Math.Sqrt(d.x * d.x + d.y * d.y + d.z * d.z);
		}
	}
	
	public struct Color
	{
		public float r, g, b;
		
		public Color(float r, float g, float b)
		{
			this.r = r;
			this.g = g;
			this.b = b;
		}
		
		public static Color black
		{
			get { return new Color(0, 0, 0); }
		}
	}
	
	public static class SleepTimeout
	{
		public const int NeverSleep = -1;
	}
	
	public static class Screen
	{
		public static int sleepTimeout;
	}
	
	public static class Random
	{
		static System.Random random = new System.Random();
		
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}
	}
	
	public static class Time
	{
		/// <summary>
		/// A settable field here, written by Scene.Run for each input line; in Unity it is
		/// read-only and the engine sets it every frame.
		/// </summary>
		public static float deltaTime;
	}
	
	public static class Application
	{
		public static void OpenURL(string url)
		{
			System.Console.WriteLine("OpenURL " + url);
		}
	}
	
	public static class Debug
	{
		public static void LogWarning(object message)
		{
			System.Console.WriteLine("Warning: " + message);
		}
	}
	
	public static class Resources
	{
		// Reads the Resources folder shipped beside the program; an audio file becomes a clip named after it.
		public static Object[] LoadAll(string path)
		{
			string dir = Path.Combine(System.AppContext.BaseDirectory, "Resources", path);
			if(!Directory.Exists(dir))
			{
				return new Object[0];
			}
			string[] audio = { ".wav", ".ogg", ".mp3" };
			return Directory.GetFiles(dir).OrderBy(f => f).Select(f => audio.Contains(Path.GetExtension(f).ToLowerInvariant())
				? new AudioClip { name = Path.GetFileNameWithoutExtension(f) }
				: new Object { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
		}
	}
	
	public class AudioClip : Object
	{
	}
	
	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public bool loop;
		public bool mute;
		public float pitch = 1;
		public float volume = 1;
		public bool isPlaying;
		
		public void PlayOneShot(AudioClip oneShot)
		{
			System.Console.WriteLine(gameObject.name + " plays " + oneShot.name + " once");
		}
		
		public void Play()
		{
			isPlaying = true;
			System.Console.WriteLine(gameObject.name + " plays " + clip.name + (loop ? " looped" : ""));
		}
		
		public void Stop()
		{
			isPlaying = false;
			System.Console.WriteLine(gameObject.name + " stops");
		}
	}
	
	public class RequireComponent : System.Attribute
	{
		/// <summary>
		/// The type argument is ignored here, unlike Unity, which adds the required component
		/// whenever the marked one is added.
		/// </summary>
		public RequireComponent(System.Type type)
		{
		}
	}
}

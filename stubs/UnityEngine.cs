// A stand-in for the Unity engine, not the engine: only the members the scripts call, and what the
// example needs to play the scene as the engine would. Its state is static, as the engine's is.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Copies the original's GameObject with all its components and their field values into the
		/// scene, and returns the copy of what was passed.
		/// </summary>
		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
		{
			GameObject from = original as GameObject ?? ((Component)original).gameObject;
			GameObject copy = new GameObject(from.name + "(Clone)");
			copy.components.Clear();
			foreach (Component component in from.components)
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
			}
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Scene.objects.Add(copy);
			return original is GameObject ? copy : copy.components[from.components.IndexOf((Component)original)];
		}

		public static void Destroy(Object obj)
		{
			Scene.objects.Remove((GameObject)obj);
		}
	}

	public class GameObject : Object
	{
		public bool active = true;

		internal List<Component> components = new List<Component>();

		public GameObject(string name)
		{
			this.name = name;
			AddComponent<Transform>();
		}

		public Transform transform => GetComponent<Transform>();

		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T();
			component.gameObject = this;
			components.Add(component);
			return component;
		}

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

		/// <summary>Calls the method of that name, with no arguments, on each of its scripts that has it.</summary>
		public void SendMessage(string methodName)
		{
			foreach (MonoBehaviour script in components.OfType<MonoBehaviour>().ToArray())
			{
				script.Call(methodName);
			}
		}
	}

	/// <summary>The scene the host plays: the objects in it, and one frame of them.</summary>
	public static class Scene
	{
		public static List<GameObject> objects = new List<GameObject>();

		public static void Frame()
		{
			GameObject[] played = objects.ToArray();
			foreach (string method in new string[] { "Start", "Update", "OnGUI" })
			{
				foreach (GameObject go in played)
				{
					// Start runs once, on a script not yet started; Update and OnGUI only on one started.
					foreach (MonoBehaviour script in go.components.OfType<MonoBehaviour>().ToArray())
					{
						if (go.active && objects.Contains(go) && script.started == (method != "Start"))
						{
							script.started = true;
							script.Call(method);
						}
					}
				}
			}
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }

		public Transform transform => gameObject.transform;

		public bool active
		{
			get => gameObject.active;
			set => gameObject.active = value;
		}

		public Renderer renderer => gameObject.GetComponent<Renderer>();

		public Animation animation => gameObject.GetComponent<Animation>();

		public AudioSource audio => gameObject.GetComponent<AudioSource>();
	}

	public class Transform : Component
	{
		public Vector3 position;

		public Quaternion rotation = Quaternion.identity;

		/// <summary>The same as position: there is no parenting.</summary>
		public Vector3 localPosition
		{
			get => position;
			set => position = value;
		}

		/// <summary>Moves along the object's own axes.</summary>
		public void Translate(Vector3 translation)
		{
			position = position + rotation * translation;
		}
	}

	public class MonoBehaviour : Component
	{
		internal bool started;

		/// <summary>The scripts' methods are plain public methods, found by name as the engine does.</summary>
		internal void Call(string method) => GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(this, null);
	}

	public class TextMesh : Component
	{
		public string text;
	}

	public class Texture : Object
	{
	}

	public class Material : Object
	{
		public Texture mainTexture;
	}

	public class Renderer : Component
	{
		public Material material = new Material();
	}

	public class AudioSource : Component
	{
		public float volume = 1;
	}

	public class Animation : Component
	{
		public void Play(string animation) => Console.WriteLine(gameObject.name + " plays " + animation);

		public void Stop() => Console.WriteLine(gameObject.name + " stops");
	}

	public static class Application
	{
		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	/// <summary>Kept in a small text file in the working folder, one key=value a line.</summary>
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";

		static Dictionary<string, int> Read()
		{
			return File.Exists(file) ? File.ReadAllLines(file).Select(line => line.Split('=')).ToDictionary(pair => pair[0], pair => int.Parse(pair[1])) : new Dictionary<string, int>();
		}

		public static int GetInt(string key, int defaultValue) => Read().GetValueOrDefault(key, defaultValue);

		public static void SetInt(string key, int value)
		{
			Dictionary<string, int> saved = Read();
			saved[key] = value;
			File.WriteAllLines(file, saved.Select(pair => pair.Key + "=" + pair.Value));
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended }

	public struct Touch
	{
		/// <summary>In pixels, y up from the bottom.</summary>
		public Vector2 position;

		public TouchPhase phase;
	}

	/// <summary>Set by the host each frame.</summary>
	public static class Input
	{
		public static Touch[] touches = new Touch[0];

		public static int touchCount => touches.Length;

		public static Vector3 acceleration;
	}

	public static class Screen
	{
		public static int width;

		public static int height;
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public static class GUI
	{
		/// <summary>The host's click in this frame, in pixels, y down from the top; null when there is none.</summary>
		public static Vector2? click;

		static Stack<Vector2> origins = new Stack<Vector2>();

		static Vector2 origin;

		public static void BeginGroup(Rect position)
		{
			origins.Push(origin);
			origin = new Vector2(origin.x + position.x, origin.y + position.y);
		}

		public static void EndGroup() => origin = origins.Pop();

		public static void Box(Rect position, string text)
		{
		}

		public static bool Button(Rect position, string text)
		{
			float x = origin.x + position.x, y = origin.y + position.y;
			return click is Vector2 at && at.x >= x && at.x < x + position.width && at.y >= y && at.y < y + position.height;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		/// <summary>The max is excluded.</summary>
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Mathf
	{
		public static float Round(float f) => (float)Math.Round(f);
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public static Vector3 forward => new Vector3(0, 0, 1);

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);

		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

		/// <summary>t is clamped to 0..1.</summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
		{
			t = Math.Clamp(t, 0, 1);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public struct Quaternion
	{
		public float x, y, z, w;

		public static Quaternion identity => new Quaternion(0, 0, 0, 1);

		public Quaternion(float x, float y, float z, float w)
		{
			this.x = x;
			this.y = y;
			this.z = z;
			this.w = w;
		}

		/// <summary>Degrees: z about the z axis first, then x about x, then y about y.</summary>
		public static Quaternion Euler(float x, float y, float z)
		{
			double h = Math.PI / 360;
			double cx = Math.Cos(x * h), sx = Math.Sin(x * h), cy = Math.Cos(y * h), sy = Math.Sin(y * h), cz = Math.Cos(z * h), sz = Math.Sin(z * h);
			return new Quaternion((float)(cy * sx * cz + sy * cx * sz), (float)(sy * cx * cz - cy * sx * sz), (float)(cy * cx * sz - sy * sx * cz), (float)(cy * cx * cz + sy * sx * sz));
		}

		static Vector3 Cross(Vector3 a, Vector3 b) => new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x);

		/// <summary>Rotates the vector.</summary>
		public static Vector3 operator *(Quaternion q, Vector3 v)
		{
			Vector3 axis = new Vector3(q.x, q.y, q.z);
			Vector3 turn = Cross(axis, v) * 2;
			return v + turn * q.w + Cross(axis, turn);
		}
	}
}

// Stand-in for the Unity 4 engine: the objects, components and services that the scripts call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public class Object {
		public virtual string name { get; set; }
		public static void Destroy(Object o) => Host.end.Add(() => Host.Kill((GameObject)o));
		/// <summary>
		/// Only a GameObject can be cloned here. Unity also accepts a component and clones the
		/// object it sits on.
		/// </summary>
		public static Object Instantiate(Object o) => Host.Spawn((GameObject)o);
		internal Object Clone() => (Object)MemberwiseClone();
	}
	public class GameObject : Object {
		internal List<Component> cs = new List<Component>();
		internal bool live;
		public Transform transform;
		public GameObject(string n) { name = n; transform = AddComponent<Transform>(); }
		public static GameObject Find(string n) => Host.live.FirstOrDefault(g => g.name == n);
		public T GetComponent<T>() where T : Component => cs.OfType<T>().FirstOrDefault();
		public T AddComponent<T>() where T : Component, new() {
			var c = new T { gameObject = this };
			cs.Add(c);
			if (live && c is MonoBehaviour m) m.Call("Awake");
			return c;
		}
		public AudioSource audio => GetComponent<AudioSource>();
		public Renderer renderer => GetComponent<Renderer>();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
		public GUIText guiText => GetComponent<GUIText>();
	}
	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name => gameObject.name;
		public Rigidbody2D rigidbody2D => gameObject.rigidbody2D;
		public Collider2D collider2D => gameObject.GetComponent<Collider2D>();
		public Camera camera => gameObject.GetComponent<Camera>();
	}
	public class Transform : Component {
		internal List<Transform> kids = new List<Transform>();
		Transform p;
		/// <summary>
		/// Each position is kept on its own, so moving a parent does not move its children, unlike
		/// Unity.
		/// </summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Quaternion rotation;
		public Transform parent { get => p; set { p?.kids.Remove(this); p = value; p?.kids.Add(this); } }
	}
	public class Behaviour : Component {
		public bool enabled = true;
	}
	public class MonoBehaviour : Behaviour {
		internal bool started;
		internal object Call(string n, params object[] a) => GetType().GetMethod(n, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, a);
		public void StartCoroutine(string n) => Host.Run(this, n, (IEnumerator)Call(n));
		public void StopCoroutine(string n) => Host.cos.RemoveAll(c => c.o == this && c.n == n);
	}
	public class Renderer : Behaviour { }
	public class SpriteRenderer : Renderer {
		public Sprite sprite;
	}
	public class Sprite : Object { }
	public class Font : Object { }
	public class GUIText : Behaviour {
		public string text;
		public int fontSize;
		public Vector2 pixelOffset;
		public Font font;
	}
	public class AudioSource : Behaviour {
		public bool isPlaying;
		/// <summary>
		/// Play only sets the flag, which stays set until Stop. In Unity, isPlaying also turns
		/// false when the clip ends.
		/// </summary>
		public void Play() => isPlaying = true;
		public void Stop() => isPlaying = false;
	}
	public class Rigidbody2D : Component {
		public bool isKinematic;
		public Vector2 velocity;
	}
	public class Collider2D : Behaviour {
		public Vector2 size = new Vector2(1, 1);
	}
	public class Camera : Behaviour {
		public float orthographicSize;
	}
	public struct Vector2 {
		public float x, y;
		public Vector2(float x, float y) { this.x = x; this.y = y; }
		public static Vector2 up => new Vector2(0, 1);
		public static Vector2 operator *(Vector2 v, float f) => new Vector2(v.x * f, v.y * f);
	}
	public struct Vector3 {
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}
	public struct Quaternion {
		public Vector3 eulerAngles;
		public static Quaternion Euler(float x, float y, float z) => new Quaternion { eulerAngles = new Vector3(x, y, z) };
	}
	public class WaitForSeconds {
		internal float s;
		public WaitForSeconds(float s) { this.s = s; }
	}
	public static class Random {
		static System.Random r = new System.Random();
		public static int Range(int a, int b) => r.Next(a, b);
		public static float Range(float a, float b) => a + (float)r.NextDouble() * (b - a);
	}
	public static class Mathf {
		public static int RoundToInt(float f) => (int)Math.Round(f);
	}
	public static class Screen {
		public static int width = 1136, height = 640;
	}
	public static class Time {
		public static float deltaTime = 1 / 60f;
	}
	public static class PlayerPrefs {
		static string F => Path.Combine(Application.persistentDataPath, "PlayerPrefs.txt");
		static Dictionary<string, int> Load() => File.Exists(F) ? File.ReadAllLines(F).Select(l => l.Split('=')).ToDictionary(a => a[0], a => int.Parse(a[1])) : new Dictionary<string, int>();
		public static int GetInt(string k) => Load().GetValueOrDefault(k);
		public static void SetInt(string k, int v) {
			var d = Load();
			d[k] = v;
			File.WriteAllLines(F, d.Select(p => p.Key + "=" + p.Value));
		}
	}
	public static class Application {
		public static string persistentDataPath = Dir(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData));
		public static string temporaryCachePath = Dir(Path.GetTempPath());
		static string Dir(string p) => Directory.CreateDirectory(Path.Combine(p, "GottaPower")).FullName;
		/// <summary>
		/// Writes an empty file at the end of the frame, unlike Unity, which saves a PNG image of
		/// the screen.
		/// </summary>
		public static void CaptureScreenshot(string n) => Host.end.Add(() => File.WriteAllBytes(Path.Combine(persistentDataPath, n), new byte[0]));
		public static void OpenURL(string u) => Console.WriteLine("browser: " + u);
	}
}

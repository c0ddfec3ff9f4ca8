// Stand-in for the Unity engine, not Unity itself: only the members the game calls, done plainly.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }
	public class WaitForEndOfFrame { }
	public struct Vector2 { public float x, y; }

	public struct Vector3
	{
		public float x, y, z;
		public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 Scale(Vector3 a, Vector3 b) => new Vector3(a.x * b.x, a.y * b.y, a.z * b.z);
		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator *(Vector3 a, float f) => new Vector3(a.x * f, a.y * f, a.z * f);
	}

	public class Object
	{
		public string name;
		internal bool destroyed;
		public static implicit operator bool(Object o) => o != null && !(o is Component c ? c.gameObject : o).destroyed;

		/// <summary>
		/// Unlike Unity, the copy is always active even when the original is not. It also gets none
		/// of the original's children, and its components are shallow MemberwiseClone copies rather
		/// than Unity's full duplicates.
		/// </summary>
		public static Object Instantiate(Object original)
		{
			GameObject source = (GameObject)original, copy = new GameObject(source.name + "(Clone)");
			copy.transform.localPosition = source.transform.localPosition;
			copy.transform.localScale = source.transform.localScale;
			foreach (Component c in source.components.Where(c => c != source.transform)) copy.Add((Component)c.MemberwiseClone());
			return copy;
		}

		/// <summary>
		/// This takes effect at once, removing the object and its children from the scene in the
		/// same call, where Unity destroys at the end of the frame. A Component argument fails the
		/// cast, while Unity accepts it.
		/// </summary>
		public static void Destroy(Object o)
		{
			GameObject g = (GameObject)o;
			g.destroyed = true;
			foreach (Transform child in g.transform.children.ToList()) Destroy(child.gameObject);
			GameObject.scene.Remove(g);
		}
	}

	public class GameObject : Object
	{
		/// <summary>The loaded scene's objects, in the order they were made.</summary>
		public static List<GameObject> scene = new List<GameObject>();
		internal List<Component> components = new List<Component>();
		bool active = true;
		public Transform transform;

		public GameObject(string name) { this.name = name; transform = AddComponent<Transform>(); scene.Add(this); }
		public T AddComponent<T>() where T : Component, new() { T c = new T(); Add(c); return c; }
		internal void Add(Component c) { c.gameObject = this; components.Add(c); }
		public Component GetComponent(Type type) => components.Find(type.IsInstanceOfType);
		public bool activeSelf => active;
		public bool activeInHierarchy => active && !destroyed && (transform.parent?.gameObject.activeInHierarchy ?? true);
		public void SetActive(bool value) { active = value; }
		public static GameObject Find(string name) => scene.Find(g => g.name == name && g.activeInHierarchy);

		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
		{
			var receivers = components.Select(c => (c, m: c.GetType().GetMethod(method))).Where(r => r.m != null).ToList();
			foreach (var (c, m) in receivers) m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { value });
			if (receivers.Count == 0 && options == SendMessageOptions.RequireReceiver) Debug.Log("SendMessage " + method + " has no receiver!");
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public Component GetComponent(Type type) => gameObject.GetComponent(type);
		public void SendMessage(string method, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(method, value, options); }
		public void SendMessage(string method, SendMessageOptions options) { gameObject.SendMessage(method, null, options); }

		/// <summary>Those on this object and its children that are active.</summary>
		public Component[] GetComponentsInChildren(Type type) => !gameObject.activeInHierarchy ? new Component[0]
			: gameObject.components.FindAll(type.IsInstanceOfType).Concat(transform.children.SelectMany(t => t.GetComponentsInChildren(type))).ToArray();
	}

	/// <summary>Position and scale only: nothing here rotates.</summary>
	public class Transform : Component
	{
		public Vector3 localPosition, localScale = new Vector3(1, 1, 1);
		/// <summary>
		/// This is a plain field, so setting it leaves localPosition unchanged; Unity's parent
		/// setter keeps the world position and recomputes the local one.
		/// </summary>
		public Transform parent;
		internal IEnumerable<Transform> children => GameObject.scene.Select(g => g.transform).Where(t => t.parent == this);
		public Vector3 lossyScale => parent == null ? localScale : Vector3.Scale(parent.lossyScale, localScale);
		public Vector3 position => parent == null ? localPosition : parent.position + Vector3.Scale(parent.lossyScale, localPosition);
	}

	public class MonoBehaviour : Component
	{
		public bool enabled = true;
		internal bool started;
		public static void print(object message) { Debug.Log(message); }
	}

	public class Texture : Object { public Texture(string name) { this.name = name; } }
	public class AudioClip : Object { public AudioClip(string name) { this.name = name; } }
	public class Material { public Texture mainTexture; public Vector2 mainTextureScale = new Vector2 { x = 1, y = 1 }; }
	public class MeshRenderer : Component { public bool enabled = true; public Material material = new Material(); }
	public class TextMesh : Component { public string text = ""; }

	/// <summary>The sound device: it says what it plays.</summary>
	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool mute;
		public void Play() { PlayOneShot(clip); }
		public void PlayOneShot(AudioClip sound) { if (!mute) Debug.Log("sound: " + sound.name); }
	}

	/// <summary>An orthographic camera on a 480 x 800 screen, 100 pixels to a unit.</summary>
	public class Camera : Component
	{
		public static Camera main;
		public Camera() { main = this; }
		public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + new Vector3(p.x / 100 - 2.4f, p.y / 100 - 4, p.z);
		public Vector3 WorldToScreenPoint(Vector3 p) { Vector3 c = transform.position; return new Vector3((p.x - c.x + 2.4f) * 100, (p.y - c.y + 4) * 100, p.z - c.z); }
	}

	public static class Time { public static float timeScale = 1, deltaTime, unscaledDeltaTime; }

	public static class Input
	{
		public static Vector3 mousePosition;
		internal static bool tapped;
		public static bool GetMouseButtonUp(int button) => tapped && button == 0;
	}

	public static class Application
	{
		/// <summary>What builds each level, as Unity's scene files would.</summary>
		public static Dictionary<int, Action> levels = new Dictionary<int, Action>();
		public static int loadedLevel;
		internal static int levelToLoad = -1;
		internal static bool quitting;
		public static void LoadLevel(int index) { levelToLoad = index; }
		public static void Quit()
		{
			quitting = true;
			foreach (GameObject g in GameObject.scene.ToArray()) g.SendMessage("OnApplicationQuit", null, SendMessageOptions.DontRequireReceiver);
			PlayerPrefs.Save();
		}
	}

	/// <summary>Kept in memory, and in the host's file between launches.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> values = new Dictionary<string, int>();
		internal static string file;
		public static bool HasKey(string key) => values.ContainsKey(key);
		public static int GetInt(string key, int defaultValue = 0) => values.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void DeleteAll() { values.Clear(); }
		internal static void Load() { if (File.Exists(file)) foreach (string[] kv in File.ReadAllLines(file).Select(l => l.Split('='))) values[kv[0]] = int.Parse(kv[1]); }
		internal static void Save() { if (file != null) File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value)); }
	}

	public static class Random
	{
		static System.Random random = new System.Random();
		/// <summary>
		/// This never returns max, whereas Unity's float Range can return it.
		/// </summary>
		public static float Range(float min, float max) => min + (float)random.NextDouble() * (max - min);
		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Debug { public static void Log(object message) { Console.WriteLine(message); } }
}

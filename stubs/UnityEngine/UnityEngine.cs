// Stand-in for the Unity engine: only the members the scripts call, plus Engine, which does the
// host's part (a scene of objects, frames on a game clock, loading a new scene).
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

	public static class Engine {
		public static readonly List<GameObject> objects = new List<GameObject>();
		static float time;
		static readonly List<(float due, MonoBehaviour b, IEnumerator e)> pending = new List<(float, MonoBehaviour, IEnumerator)>();

		// Runs 0.02 s frames for the given seconds of game time.
		public static void Run (float seconds) {
			for (float end = time + seconds - 0.001f; time < end; ) {
				time += 0.02f;
				foreach (var b in Behaviours().Where(b => !b.started)) { b.started = true; b.Send("Start"); }
				foreach (var b in Behaviours()) b.Send("FixedUpdate");
				foreach (var b in Behaviours()) b.Send("Update");
				foreach (var p in pending.Where(p => p.due <= time).ToArray()) { pending.Remove(p); Step(p.b, p.e); }
				GUI.drawn.Clear();
				foreach (var b in Behaviours()) b.Send("OnGUI");
			}
		}

		// Drops every object that DontDestroyOnLoad did not mark.
		public static void LoadScene () {
			objects.RemoveAll(o => !o.kept);
			pending.RemoveAll(p => !objects.Contains(p.b.gameObject));
		}

		static MonoBehaviour[] Behaviours () => objects.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();

		internal static void Step (MonoBehaviour b, IEnumerator e) {
			if (e.MoveNext()) pending.Add((time + ((e.Current as WaitForSeconds)?.seconds ?? 0), b, e));
		}
	}

	public class Object {
		/// <summary>
		/// Only a GameObject original works here, since anything else fails the cast, and rotation
		/// is ignored; Unity also clones from a component and applies the rotation.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation) {
			var o = (GameObject)original;
			var copy = new GameObject(o.name + "(Clone)");
			copy.transform.position = position;
			// Copies each component shallowly and no child objects, while Unity copies the whole
			// hierarchy.
			foreach (var c in o.components) { var k = (Component)c.MemberwiseClone(); k.gameObject = copy; copy.components.Add(k); }
			return copy;
		}

		public static void DontDestroyOnLoad (Object target) { ((GameObject)target).kept = true; }
	}

	public class GameObject : Object {
		public string name;
		public Transform transform = new Transform();
		public bool activeSelf { get; private set; } = true;
		internal bool kept;
		internal readonly List<Component> components = new List<Component>();

		public GameObject (string name) { this.name = name; Engine.objects.Add(this); }
		public void SetActive (bool value) { activeSelf = value; }
		public T GetComponent<T> () => components.OfType<T>().FirstOrDefault();
		public T AddComponent<T> () where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public T GetComponent<T> () => gameObject.GetComponent<T>();
	}

	public class MonoBehaviour : Component {
		internal bool started;

		internal object Send (string name) => GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(this, null);
		public void Invoke (string name, float time) { Engine.Step(this, Later(name, time)); }
		IEnumerator Later (string name, float time) { yield return new WaitForSeconds(time); Send(name); }
		public void StartCoroutine (string name) { Engine.Step(this, (IEnumerator)Send(name)); }
	}

	public class Transform {
		public Vector3 position;
		public Transform parent;
	}

	public class TextMesh : Component { public string text; }
	public class SpriteRenderer : Component { public bool enabled = true; }
	public class Rigidbody2D : Component { public bool isKinematic; }
	public class Texture2D { }
	public class GUIStyle { }
	public class WaitForSeconds { internal float seconds; public WaitForSeconds (float seconds) { this.seconds = seconds; } }
	public class ExecuteInEditMode : Attribute { }

	public struct Vector3 {
		public float x, y, z;
		public Vector3 (float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
	}

	/// <summary>
	/// identity here is all zeros, unlike Unity's (0, 0, 0, 1).
	/// </summary>
	public struct Quaternion { public static Quaternion identity; }

	public struct Rect {
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
	}

	public static class GUI {
		// What the last OnGUI drew: each box and label placed from its groups and clipped to them.
		public static readonly List<(Rect rect, string text)> drawn = new List<(Rect, string)>();
		static readonly Stack<Rect> groups = new Stack<Rect>();

		static Rect Place (Rect r) {
			if (groups.Count == 0) return r;
			Rect g = groups.Peek();
			float x = Math.Max(g.x, g.x + r.x), y = Math.Max(g.y, g.y + r.y);
			return new Rect(x, y, Math.Max(0, Math.Min(g.x + g.width, g.x + r.x + r.width) - x), Math.Max(0, Math.Min(g.y + g.height, g.y + r.y + r.height) - y));
		}

		public static void BeginGroup (Rect position) { groups.Push(Place(position)); }
		public static void EndGroup () { groups.Pop(); }
		/// <summary>
		/// Box and Label only record the placed rect and text, ignoring image and style, which
		/// Unity draws.
		/// </summary>
		public static void Box (Rect position, Texture2D image, GUIStyle style) { drawn.Add((Place(position), null)); }
		public static void Label (Rect position, string text, GUIStyle style) { drawn.Add((Place(position), text)); }
	}

	/// <summary>
	/// Fixed at 800 by 480, where Unity reports the real screen size.
	/// </summary>
	public static class Screen { public static int width = 800, height = 480; }

	public static class PlayerPrefs {
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();
		/// <summary>
		/// Held only in memory for this run, unlike Unity, which saves prefs between runs.
		/// </summary>
		public static int GetInt (string key, int defaultValue = 0) => ints.TryGetValue(key, out int v) ? v : defaultValue;
		public static void SetInt (string key, int value) { ints[key] = value; }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();
		public static int Range (int min, int max) => random.Next(min, max);
		public static float Range (float min, float max) => min + (float)random.NextDouble() * (max - min);
	}

	public static class Mathf {
		public static int RoundToInt (float f) => (int)Math.Round(f);
	}
}

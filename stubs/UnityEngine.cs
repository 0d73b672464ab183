// Plain stand-in for the Unity engine (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement,
// UnityEditor): only the members that the game's scripts, the example host and the tests call.
// It draws nothing; text changes and scene loads are written to standard output. The player loop
// that drives the scripts is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
	public class Object {
		public string name;
		internal bool destroyed;

		public static implicit operator bool(Object obj) {
			return obj != null && !obj.destroyed;
		}

		/// <summary>
		/// A copy with its children and components in the running scene; public fields are copied,
		/// references into the copied tree point at the copies, other fields start anew.
		/// </summary>
		public static GameObject Instantiate(GameObject original) {
			var copies = new Dictionary<Object, Object>();
			var pairs = new List<Component>();
			GameObject copy = Copy(original, copies, pairs);
			foreach (Component from in pairs) {
				for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType) {
					foreach (var field in t.GetFields(System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.DeclaredOnly)) {
						object value = field.GetValue(from);
						if (value is Object o && copies.ContainsKey(o)) value = copies[o];
						field.SetValue(copies[from], value);
					}
				}
			}
			return copy;
		}

		static GameObject Copy(GameObject original, Dictionary<Object, Object> copies, List<Component> pairs) {
			var copy = new GameObject(original.name);
			copies[original] = copy;
			copies[original.transform] = copy.transform;
			copy.activeSelf = original.activeSelf;
			copy.transform.position = original.transform.position;
			copy.transform.localScale = original.transform.localScale;
			copy.transform.localEulerAngles = original.transform.localEulerAngles;
			foreach (Component c in original.components.Skip(1)) {
				copies[c] = copy.AddComponent(c.GetType());
				pairs.Add(c);
			}
			foreach (Transform child in original.transform.children) {
				Copy(child.gameObject, copies, pairs).transform.parent = copy.transform;
			}
			return copy;
		}

		/// <summary>Gone at the end of the frame, with its children.</summary>
		public static void Destroy(Object obj) {
			Engine.destroys.Add((GameObject)obj);
		}

		/// <summary>The active live components of a type, as in Unity.</summary>
		public static T[] FindObjectsOfType<T>() where T : Component {
			return Engine.live.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<T>()).ToArray();
		}
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		public bool activeSelf { get; internal set; } = true;
		public Transform transform { get { return (Transform)components[0]; } }

		internal bool activeInHierarchy {
			get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
		}

		public GameObject(string name, params Type[] components) {
			this.name = name;
			AddComponent(typeof(Transform));
			foreach (Type t in components) AddComponent(t);
			Engine.live.Add(this);
		}

		public void SetActive(bool value) {
			activeSelf = value;
		}

		public T GetComponent<T>() {
			return components.OfType<T>().FirstOrDefault();
		}

		public T AddComponent<T>() where T : Component {
			return (T)AddComponent(typeof(T));
		}

		internal Component AddComponent(Type type) {
			var c = (Component)Activator.CreateInstance(type);
			c.gameObject = this;
			components.Add(c);
			return c;
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform { get { return gameObject.transform; } }

		public T GetComponent<T>() {
			return gameObject.GetComponent<T>();
		}

		/// <summary>Itself first, then its active children depth first.</summary>
		public T GetComponentInChildren<T>() {
			T found = GetComponent<T>();
			foreach (Transform child in transform.children) {
				if (found != null) return found;
				if (child.gameObject.activeSelf) found = child.GetComponentInChildren<T>();
			}
			return found;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		internal bool started;

		/// <summary>Runs at once up to its first yield; the player loop resumes it.</summary>
		public void StartCoroutine(IEnumerator routine) {
			Engine.Resume(new Engine.Routine { owner = this, steps = routine });
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;

		/// <summary>World position, a plain value that a parent does not move.</summary>
		public Vector3 position;
		public Vector3 localScale = new Vector3(1, 1, 1);
		public Vector3 localEulerAngles;

		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public int childCount { get { return children.Count; } }

		public Transform GetChild(int index) {
			return children[index];
		}

		/// <summary>Moves along its own axes, turned by its z angle.</summary>
		public void Translate(Vector3 v) {
			double a = localEulerAngles.z * Math.PI / 180;
			position += new Vector3((float)(v.x * Math.Cos(a) - v.y * Math.Sin(a)), (float)(v.x * Math.Sin(a) + v.y * Math.Cos(a)), v.z);
		}
	}

	public class Sprite : Object {
		/// <summary>A blank placeholder with a name.</summary>
		public Sprite(string name) {
			this.name = name;
		}
	}

	public class Material : Object {
	}

	public class SpriteRenderer : Component {
		public Sprite sprite;
		public bool flipX;
		public bool flipY;
		public bool enabled = true;
	}

	public class LineRenderer : Component {
		Vector3[] positions = new Vector3[2];
		public Material material;
		public Color startColor;
		public Color endColor;
		public float startWidth = 1;
		public float endWidth = 1;
		public int sortingOrder;

		public int positionCount {
			get { return positions.Length; }
			set { Array.Resize(ref positions, value); }
		}

		public void SetPosition(int index, Vector3 position) {
			positions[index] = position;
		}

		public Vector3 GetPosition(int index) {
			return positions[index];
		}
	}

	public struct Color {
		public float r, g, b, a;

		public Color(float r, float g, float b, float a) {
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static Color blue { get { return new Color(0, 0, 1, 1); } }
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x; this.y = y;
		}

		public static Vector2 zero { get { return new Vector2(0, 0); } }

		public static Vector2 operator *(Vector2 v, float f) {
			return new Vector2(v.x * f, v.y * f);
		}

		public static implicit operator Vector3(Vector2 v) {
			return new Vector3(v.x, v.y, 0);
		}
	}

	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x; this.y = y; this.z = z;
		}

		public static Vector3 operator +(Vector3 a, Vector3 b) {
			return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		}

		public static Vector3 operator -(Vector3 a, Vector3 b) {
			return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		}

		public static Vector3 operator /(Vector3 v, float f) {
			return new Vector3(v.x / f, v.y / f, v.z / f);
		}

		/// <summary>t is clamped to 0..1.</summary>
		public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
			t = Mathf.Clamp(t, 0f, 1f);
			return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
		}
	}

	public static class Mathf {
		public const float Rad2Deg = 57.29578f;
		public static float Sign(float f) { return f >= 0 ? 1 : -1; }
		public static float Atan(float f) { return (float)Math.Atan(f); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
	}

	public static class Random {
		static readonly System.Random random = new System.Random();

		/// <summary>0 to 1, both included.</summary>
		public static float value { get { return random.Next(1000001) / 1000000f; } }

		/// <summary>min included, max excluded.</summary>
		public static int Range(int min, int max) {
			return max > min ? random.Next(min, max) : min;
		}

		/// <summary>min and max included.</summary>
		public static float Range(float min, float max) {
			return min + (max - min) * value;
		}
	}

	public static class Time {
		public static float time { get; internal set; }
		public static float deltaTime { get; internal set; }
	}

	public enum KeyCode { Escape }

	public static class Input {
		/// <summary>The keys the host holds this frame, by Unity's names (a-z, 0-9, escape).</summary>
		public static bool GetKey(string name) {
			return Engine.keys.Contains(name);
		}

		public static bool GetKey(KeyCode key) {
			return GetKey(key.ToString().ToLowerInvariant());
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}
	}

	public static class Application {
		/// <summary>Stops the player loop.</summary>
		public static void Quit() {
			Engine.running = false;
		}
	}

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) {
			this.seconds = seconds;
		}
	}
}

namespace UnityEngine.UI {
	/// <summary>This stand-in's screen: each change of text is written out.</summary>
	public class Text : Component {
		string value;
		public int fontSize;

		public string text {
			get { return value; }
			set {
				if (this.value != value) Console.WriteLine("[" + gameObject.name + "] " + value);
				this.value = value;
			}
		}
	}
}

namespace UnityEngine.SceneManagement {
	public static class SceneManager {
		/// <summary>Loads the scene of that build index at the end of the frame.</summary>
		public static void LoadScene(int sceneBuildIndex) {
			Engine.sceneToLoad = sceneBuildIndex;
		}

		public static void LoadScene(string sceneName) {
			LoadScene(Engine.scenes.FindIndex(s => s.Key == sceneName));
		}
	}
}

namespace UnityEditor {
	public static class EditorApplication {
		/// <summary>Setting it false stops the player loop.</summary>
		public static bool isPlaying {
			set { UnityEngine.Engine.running = value; }
		}
	}
}

// A plain stand-in for the Unity engine, which no registry serves: only the types and members that the game's
// scripts call, plus a few host-side members for example/ (Application.Frame and levels, the Input setters,
// GameObject.isPrefab, Transform.parent, Object.FindObjectsOfType, PlayerPrefs.SetString, GUI.items).
// A frame runs Start, Update, the coroutines and Invokes whose time has come, the Rigidbody moves, LateUpdate
// and OnGUI twice. There is no renderer, gravity or collision.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine {

#pragma warning disable 660, 661
	public class Object {
		internal bool destroyed;

		public virtual string name { get; set; }

		public static bool operator ==(Object a, Object b) => a is null || b is null ? Dead(a) && Dead(b) : ReferenceEquals(a, b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		static bool Dead(Object o) => o is null || o.destroyed;

		/// <summary>
		/// Only a GameObject can be copied here, as the cast fails for anything else; Unity also
		/// clones a component by cloning its GameObject.
		/// </summary>
		public static Object Instantiate(Object original) {
			GameObject copy = ((GameObject)original).Copy(null);
			copy.name = original.name + "(Clone)";
			return copy;
		}

		/// <summary>
		/// Destroys at once, unlike Unity, which destroys objects at the end of the current frame.
		/// </summary>
		public static void Destroy(Object target) {
			if (target is GameObject gameObject) {
				foreach (Transform child in gameObject.transform.children.ToArray())
					Destroy(child.gameObject);
				gameObject.transform.parent = null;
				GameObject.scene.Remove(gameObject);
				foreach (Component component in gameObject.components)
					component.destroyed = true;
			}
			else if (target is Component component)
				component.gameObject.components.Remove(component);
			target.destroyed = true;
		}

		public static T[] FindObjectsOfType<T>() where T : Component {
			return GameObject.scene.Where(o => o.InScene).SelectMany(o => o.GetComponents<T>()).ToArray();
		}
	}
#pragma warning restore 660, 661

	public class GameObject : Object {
		internal static readonly List<GameObject> scene = new List<GameObject>();
		internal readonly List<Component> components = new List<Component>();
		bool active = true;
		// Host-side: a prefab that the host holds takes no part in frames; its copies do.
		public bool isPrefab;

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent<Transform>();
			scene.Add(this);
		}

		public Transform transform { get; }
		public GameObject gameObject => this;
		internal bool InScene => active && !destroyed && (transform.parent == null ? !isPrefab : transform.parent.gameObject.InScene);

		public void SetActive(bool value) { active = value; }

		public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();
		public T[] GetComponents<T>() where T : Component => components.OfType<T>().ToArray();

		public T AddComponent<T>() where T : Component, new() {
			T component = new T { gameObject = this };
			components.Add(component);
			return component;
		}

		internal GameObject Copy(Transform parent) {
			GameObject copy = new GameObject(name) { active = active };
			copy.transform.position = transform.position;
			copy.transform.localEulerAngles = transform.localEulerAngles;
			copy.transform.parent = parent;
			foreach (Component component in components)
				if (!(component is Transform))
					copy.components.Add(component.Copy(copy));
			foreach (Transform child in transform.children)
				child.gameObject.Copy(copy.transform);
			return copy;
		}

		public static GameObject Find(string name) => scene.FirstOrDefault(o => o.InScene && o.name == name);

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			bool received = false;
			foreach (MonoBehaviour behaviour in GetComponents<MonoBehaviour>())
				received |= behaviour.Receive(methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Debug.Log("SendMessage " + methodName + " has no receiver!");
		}

		public void BroadcastMessage(string methodName, SendMessageOptions options) {
			SendMessage(methodName, null, options);
			foreach (Transform child in transform.children.ToArray())
				child.gameObject.BroadcastMessage(methodName, options);
		}
	}

	public class Component : Object {
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();

		internal Component Copy(GameObject owner) {
			Component copy = (Component)MemberwiseClone();
			copy.gameObject = owner;
			return copy;
		}
	}

	public class Behaviour : Component {
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour {
		static readonly List<(MonoBehaviour owner, IEnumerator routine, double due)> waiting = new List<(MonoBehaviour, IEnumerator, double)>();
		internal bool started;

		public void StartCoroutine(IEnumerator routine) {
			if (routine.MoveNext())
				waiting.Add((this, routine, Time.now + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		public void Invoke(string methodName, float time) { StartCoroutine(Later(methodName, time)); }

		IEnumerator Later(string methodName, float time) {
			yield return new WaitForSeconds(time);
			Receive(methodName, null);
		}

		internal static void RunDue () {
			foreach (var entry in waiting.ToArray())
				if (entry.owner == null || entry.due <= Time.now) {
					waiting.Remove(entry);
					if (entry.owner != null)
						entry.owner.StartCoroutine(entry.routine);
				}
		}

		internal bool Receive(string message, object value) {
			MethodInfo method = GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null)
				return false;
			object[] arguments = method.GetParameters().Length == 0 ? null : new[] { value };
			method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, arguments, null);
			return true;
		}

		public static void print(object message) { Debug.Log(message); }
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 position;
		public Vector3 localEulerAngles;

		public Transform parent {
			get => parentTransform;
			set {
				parentTransform?.children.Remove(this);
				parentTransform = value;
				value?.children.Add(this);
			}
		}

		public Transform GetChild(int index) => children[index];

		public void Translate(float x, float y, float z) { position += new Vector3(x, y, z); }
	}

	public class Rigidbody : Component {
		public Vector3 velocity;
		public float mass = 1;

		// One physics step of 0.02 s.
		public void AddForce(Vector3 force) { velocity += force * (0.02f / mass); }
		public void AddForce(float x, float y, float z) { AddForce(new Vector3(x, y, z)); }
		/// <summary>
		/// Empty body: no rotation happens, unlike Unity, which applies the torque to the body.
		/// </summary>
		public void AddTorque(float x, float y, float z) { }
	}

	public class Collider : Component { }

	public class Collision {
		public Collider collider;
	}

	public class Camera : Behaviour {
		/// <summary>
		/// Takes the first enabled camera, tagged or not, unlike Unity, which looks for a camera
		/// tagged MainCamera.
		/// </summary>
		public static Camera main => FindObjectsOfType<Camera>().FirstOrDefault(camera => camera.enabled);
	}

	public class AudioSource : Behaviour {
		public bool mute;
		public AudioClip clip;

		/// <summary>
		/// Prints a line instead of playing the clip.
		/// </summary>
		public void PlayOneShot(AudioClip clip) {
			if (!mute && !AudioListener.pause)
				Console.WriteLine("sound: " + clip.name);
		}
	}

	public class AudioClip : Object { }

	public static class AudioListener {
		public static bool pause;
	}

	public class Texture : Object {
		public int width, height;
	}

	public class Texture2D : Texture {
		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}
	}

	public class Material : Object {
		public Texture mainTexture;
	}

	public class GUIStyle {
		public string name;
	}

	public enum ScaleMode { StretchToFill }

	public static class GUI {
		public static Matrix4x4 matrix;
		// Host-side: what the last OnGUI pass drew: label texts, [texture names], <button style names>.
		public static readonly List<string> items = new List<string>();
		internal static bool clicked;

		public static void Label(Rect position, string text, GUIStyle style) { items.Add(text); }

		/// <summary>
		/// Only one button can report a click per frame here, through the clicked flag; Unity has
		/// no such limit.
		/// </summary>
		public static bool Button(Rect position, string text, GUIStyle style) {
			items.Add("<" + style.name + ">");
			if (clicked || !Input.GetMouseButtonUp(0) || !position.Contains(new Vector2(Input.mousePosition.x, Screen.height - Input.mousePosition.y)))
				return false;
			return clicked = true;
		}

		public static void DrawTexture(Rect position, Texture image) { items.Add("[" + image.name + "]"); }

		public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect) {
			DrawTexture(position, image);
		}
	}

	public struct Rect {
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height) {
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Matrix4x4 {
		/// <summary>
		/// Ignores all arguments and gives an all-zero matrix, unlike Unity, which builds the
		/// transform.
		/// </summary>
		public static Matrix4x4 TRS(Vector3 position, Quaternion rotation, Vector3 scale) => new Matrix4x4();
	}

	public struct Quaternion {
		public static Quaternion identity => new Quaternion();
	}

	public struct Vector2 {
		public float x, y;

		public Vector2(float x, float y) {
			this.x = x;
			this.y = y;
		}

		public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
	}

#pragma warning disable 660, 661
	public struct Vector3 {
		public float x, y, z;

		public Vector3(float x, float y, float z) {
			this.x = x;
			this.y = y;
			this.z = z;
		}

		public static Vector3 zero => new Vector3(0, 0, 0);
		public static Vector3 right => new Vector3(1, 0, 0);
		public static Vector3 left => new Vector3(-1, 0, 0);
		public float magnitude => (float)Math.Sqrt(x * x + y * y + z * z);

		public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
		public static bool operator ==(Vector3 a, Vector3 b) => a.x == b.x && a.y == b.y && a.z == b.z;
		public static bool operator !=(Vector3 a, Vector3 b) => !(a == b);

		public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:F1}, {1:F1}, {2:F1})", x, y, z);
	}
#pragma warning restore 660, 661

	public static class Mathf {
		public const float PI = 3.14159274f;
		public static float Atan2(float y, float x) => (float)Math.Atan2(y, x);
		public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0, 1);
	}

	public static class Random {
		static readonly System.Random generator = new System.Random();

		public static int Range(int min, int max) => generator.Next(min, max);
	}

	public static class Debug {
		public static void Log(object message) { Console.WriteLine(message); }
	}

	public static class Time {
		public static float timeScale = 1;
		internal static double now;

		// A frame is 1/60 s of real time.
		public static float deltaTime => timeScale / 60;
	}

	public static class Screen {
		/// <summary>
		/// A fixed size, unlike Unity, where these report the actual window.
		/// </summary>
		public const int width = 1280;
		public const int height = 800;
	}

	public static class Application {
		// Host-side: the builder of each level, by name.
		public static readonly Dictionary<string, Action> levels = new Dictionary<string, Action>();
		public static string loadedLevelName;
		static string pending;

		public static void LoadLevel(string name) { pending = name; }

		// Host-side: runs one frame.
		public static void Frame () {
			Time.now += Time.deltaTime;
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
				if (behaviour.enabled && !behaviour.started) {
					behaviour.started = true;
					behaviour.Receive("Start", null);
				}
			Each("Update");
			MonoBehaviour.RunDue();
			foreach (Rigidbody body in Object.FindObjectsOfType<Rigidbody>())
				body.transform.position += body.velocity * Time.deltaTime;
			Each("LateUpdate");
			GUI.clicked = false;
			for (int pass = 0; pass < 2; pass++) {
				GUI.items.Clear();
				Each("OnGUI");
			}
			Input.wasHeld = Input.mouseHeld;
			Input.keyReleased = KeyCode.None;
			if (pending != null) {
				foreach (GameObject gameObject in GameObject.scene.ToArray())
					if (gameObject != null)
						Object.Destroy(gameObject);
				GUI.items.Clear();
				loadedLevelName = pending;
				pending = null;
				levels[loadedLevelName]();
			}
		}

		static void Each(string message) {
			foreach (MonoBehaviour behaviour in Object.FindObjectsOfType<MonoBehaviour>())
				if (behaviour != null && behaviour.enabled && behaviour.gameObject.InScene)
					behaviour.Receive(message, null);
		}
	}

	public static class PlayerPrefs {
		/// <summary>
		/// Values live in memory only for one run, unlike Unity, which stores them on disk.
		/// </summary>
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key) => values.TryGetValue(key, out object value) && value is int number ? number : 0;
		public static void SetInt(string key, int value) { values[key] = value; }
		public static string GetString(string key) => values.TryGetValue(key, out object value) && value is string text ? text : "";
		public static void SetString(string key, string value) { values[key] = value; }
	}

	public enum KeyCode { None, Escape }

	public static class Input {
		public static Vector3 mousePosition;
		public static Vector3 acceleration;
		// Host-side: the mouse button is down in this frame; the key released in this frame.
		public static bool mouseHeld;
		public static KeyCode keyReleased;
		internal static bool wasHeld;

		public static bool GetKeyUp(KeyCode key) => key == keyReleased;
		/// <summary>
		/// The button argument is ignored here; Unity reports each mouse button separately.
		/// </summary>
		public static bool GetMouseButtonDown(int button) => mouseHeld && !wasHeld;
		public static bool GetMouseButtonUp(int button) => !mouseHeld && wasHeld;
		public static bool GetMouseButton(int button) => mouseHeld;
	}

	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class WaitForSeconds {
		internal readonly float seconds;

		public WaitForSeconds(float seconds) { this.seconds = seconds; }
	}
}

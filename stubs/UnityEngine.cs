// Stand-in for the Unity engine (UnityEngine): only the members the game's scripts call, doing
// plain real work on objects in memory. It draws nothing. The host's part is the Host class at
// the end: a frame step and taps at a screen point.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }
		/// <summary>
		/// Unity makes a destroyed object compare equal to null, but this stub overloads no
		/// operator, so a reference to a destroyed object stays non-null and only this flag marks
		/// it.
		/// </summary>
		internal bool destroyed;
		internal static List<(Object o, float at)> doomed = new List<(Object, float)> ();

		public static void Destroy (Object o, float t = 0) { doomed.Add ((o, Time.time + t)); }
		public static void DontDestroyOnLoad (Object o) { ((GameObject)o).kept = true; }

		/// <summary>Clones a GameObject with its components and children.</summary>
		public static T Instantiate<T> (T original) where T : Object
		{
			// Only a GameObject can be cloned here: a Component original makes this line throw
			// NullReferenceException, where Unity clones its object and returns the copied
			// component.
			GameObject c = (original as GameObject).Clone ();
			c.name = original.name + "(Clone)";
			return c as T;
		}

		internal Object Copy () { return (Object)MemberwiseClone (); }

		internal static void EndFrame ()
		{
			foreach (var d in doomed.Where (d => d.at <= Time.time + 1e-4f).ToList ()) {
				doomed.Remove (d);
				d.o.Kill ();
			}
		}

		internal virtual void Kill ()
		{
			destroyed = true;
			Component c = (Component)this;
			c.gameObject.components.Remove (c);
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		internal bool kept;
		public string tag = "Untagged";
		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }
		public GameObject gameObject => this;

		public GameObject (string name = "GameObject")
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes; Unity would also call OnEnable or OnDisable on the object's
		/// scripts.
		/// </summary>
		public void SetActive (bool value) { activeSelf = value; }

		public T AddComponent<T> () where T : Component, new()
		{
			T c = new T ();
			c.gameObject = this;
			components.Add (c);
			return c;
		}

		public T GetComponent<T> () where T : class { return components.OfType<T> ().FirstOrDefault (); }

		public T GetComponentInChildren<T> () where T : class
		{
			return GetComponent<T> () ?? transform.children.Where (t => t.gameObject.activeInHierarchy)
				.Select (t => t.gameObject.GetComponentInChildren<T> ()).FirstOrDefault (c => c != null);
		}

		public static GameObject Find (string name) { return all.FirstOrDefault (g => g.name == name && g.activeInHierarchy); }
		/// <summary>
		/// An unknown tag gives an empty array here, where Unity throws.
		/// </summary>
		public static GameObject[] FindGameObjectsWithTag (string tag) { return all.Where (g => g.tag == tag && g.activeInHierarchy).ToArray (); }
		public static GameObject FindGameObjectWithTag (string tag) { return FindGameObjectsWithTag (tag).FirstOrDefault (); }

		public static GameObject CreatePrimitive (PrimitiveType type)
		{
			GameObject g = new GameObject (type.ToString ());
			g.AddComponent<MeshRenderer> ();
			g.AddComponent<BoxCollider> ();
			return g;
		}

		/// <summary>Calls the named method on every script of this object, with or without the value.</summary>
		public void SendMessage (string method, object value = null)
		{
			// A method that no script has is skipped silently; with its default options, Unity
			// logs an error for a message with no receiver.
			foreach (MonoBehaviour b in components.OfType<MonoBehaviour> ().ToList ())
				b.Call (method, value);
		}

		internal GameObject Clone ()
		{
			GameObject c = new GameObject (name) { tag = tag, activeSelf = activeSelf };
			c.transform.localPosition = transform.localPosition;
			c.transform.localScale = transform.localScale;
			c.transform.eulerAngles = transform.eulerAngles;
			foreach (Component k in components.Skip (1)) {
				// MemberwiseClone leaves every reference field pointing at the original's objects;
				// Unity points references into the cloned hierarchy at the copies instead.
				Component n = (Component)k.Copy ();
				n.gameObject = c;
				// Unity runs Awake on an active clone's scripts inside Instantiate; here they wait
				// for the next Host.Step.
				if (n is MonoBehaviour m)
					m.awoken = m.started = false;
				c.components.Add (n);
			}
			foreach (Transform t in transform.children.ToList ())
				t.gameObject.Clone ().transform.parent = c.transform;
			return c;
		}

		internal override void Kill ()
		{
			destroyed = true;
			all.Remove (this);
			transform.parent = null;
			foreach (Component c in components)
				c.destroyed = true;
			foreach (Transform t in transform.children.ToList ())
				t.gameObject.Kill ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public string tag { get => gameObject.tag; set => gameObject.tag = value; }
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public AudioSource audio => GetComponent<AudioSource> ();
		public T GetComponent<T> () where T : class { return gameObject.GetComponent<T> (); }
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool awoken, started;
		internal static List<(MonoBehaviour b, string m, float at)> invokes = new List<(MonoBehaviour, string, float)> ();

		public void Invoke (string method, float seconds) { invokes.Add ((this, method, Time.time + seconds)); }
		public static void print (object message) { Debug.Log (message); }

		internal void Call (string method, object value = null)
		{
			MethodInfo m = GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (m != null)
				m.Invoke (this, BindingFlags.DoNotWrapExceptions, null, m.GetParameters ().Length == 0 ? null : new[] { value }, null);
		}

		internal static void RunInvokes ()
		{
			for (var due = Due (); due.b != null; due = Due ()) {
				invokes.Remove (due);
				if (!due.b.destroyed)
					due.b.Call (due.m);
			}
		}

		static (MonoBehaviour b, string m, float at) Due () { return invokes.FirstOrDefault (i => i.at <= Time.time + 1e-4f); }
	}

	public class Transform : Component
	{
		Transform _parent;
		internal List<Transform> children = new List<Transform> ();
		public Vector3 localPosition, eulerAngles;
		public Vector3 localScale = new Vector3 (1, 1, 1);

		/// <summary>Setting the parent keeps the world position; children follow their parent's position.</summary>
		public Transform parent {
			get => _parent;
			set {
				Vector3 p = position;
				_parent?.children.Remove (this);
				_parent = value;
				value?.children.Add (this);
				position = p;
			}
		}

		public Vector3 position {
			// The parent's rotation and scale are not applied, and eulerAngles and localScale
			// belong to this object alone, unlike Unity's world-space eulerAngles.
			get => _parent == null ? localPosition : _parent.position + localPosition;
			set => localPosition = _parent == null ? value : value - _parent.position;
		}

		public Vector3 forward => Turn (new Vector3 (0, 0, 1));
		internal Vector3 right => Turn (new Vector3 (1, 0, 0));
		internal Vector3 up => Turn (new Vector3 (0, 1, 0));

		/// <summary>
		/// Adds to the angles, where Unity composes the turn with the current rotation about the
		/// object's own axes.
		/// </summary>
		public void Rotate (float x, float y, float z) { eulerAngles += new Vector3 (x, y, z); }

		public void LookAt (Transform target)
		{
			Vector3 d = target.position - position;
			eulerAngles = new Vector3 (-MathF.Atan2 (d.y, MathF.Sqrt (d.x * d.x + d.z * d.z)), MathF.Atan2 (d.x, d.z), 0) * (180 / MathF.PI);
		}

		// Unity's order: about z, then x, then y.
		Vector3 Turn (Vector3 v)
		{
			Vector3 e = eulerAngles * (MathF.PI / 180);
			float c = MathF.Cos (e.z), s = MathF.Sin (e.z);
			v = new Vector3 (v.x * c - v.y * s, v.x * s + v.y * c, v.z);
			c = MathF.Cos (e.x); s = MathF.Sin (e.x);
			v = new Vector3 (v.x, v.y * c - v.z * s, v.y * s + v.z * c);
			c = MathF.Cos (e.y); s = MathF.Sin (e.y);
			return new Vector3 (v.x * c + v.z * s, v.y, v.z * c - v.x * s);
		}
	}

	public struct Vector3
	{
		public float x, y, z;
		public Vector3 (float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
		public static Vector3 up => new Vector3 (0, 1, 0);
		/// <summary>
		/// Any index other than 0 or 1 gives z; Unity throws for an index outside 0 to 2.
		/// </summary>
		public float this[int i] => i == 0 ? x : i == 1 ? y : z;
		public float magnitude => MathF.Sqrt (x * x + y * y + z * z);
		public Vector3 normalized => magnitude > 0 ? this / magnitude : this;
		public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.x + b.x, a.y + b.y, a.z + b.z);
		public static Vector3 operator - (Vector3 a, Vector3 b) => new Vector3 (a.x - b.x, a.y - b.y, a.z - b.z);
		public static Vector3 operator * (Vector3 a, float k) => new Vector3 (a.x * k, a.y * k, a.z * k);
		public static Vector3 operator / (Vector3 a, float k) => new Vector3 (a.x / k, a.y / k, a.z / k);
		public static implicit operator Vector3 (Vector2 v) => new Vector3 (v.x, v.y);
		public static implicit operator Vector2 (Vector3 v) => new Vector2 (v.x, v.y);
		public static float Dot (Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
		public static float Distance (Vector3 a, Vector3 b) => (a - b).magnitude;
		public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => a + (b - a) * t;

		public static Vector3 MoveTowards (Vector3 from, Vector3 to, float step)
		{
			float d = Distance (from, to);
			return d <= step ? to : from + (to - from) * (step / d);
		}

		public override string ToString () => $"({x:0.00}, {y:0.00}, {z:0.00})";
	}

	public struct Vector2
	{
		public float x, y;
		public Vector2 (float x, float y) { this.x = x; this.y = y; }
	}

	public struct Rect
	{
		public float x, y, width, height;
		public Rect (float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
		public bool Contains (Vector2 p) => p.x >= x && p.x < x + width && p.y >= y && p.y < y + height;
	}

	public struct Color
	{
		public float r, g, b, a;
		public Color (float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
		public static Color red => new Color (1, 0, 0);
	}

	public struct Ray
	{
		public Vector3 origin, direction;
		public Ray (Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
		public Vector3 GetPoint (float distance) => origin + direction * distance;
	}

	public struct Plane
	{
		Vector3 normal, point;
		public Plane (Vector3 inNormal, Vector3 inPoint) { normal = inNormal.normalized; point = inPoint; }

		public bool Raycast (Ray ray, out float enter)
		{
			float v = Vector3.Dot (ray.direction, normal);
			enter = MathF.Abs (v) < 1e-6f ? 0 : Vector3.Dot (point - ray.origin, normal) / v;
			return enter > 0;
		}
	}

	public struct RaycastHit
	{
		public Transform transform;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
	}

	public static class Physics
	{
		static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)> ();

		static List<BoxCollider> Colliders () => GameObject.all.Where (g => g.activeInHierarchy)
			.SelectMany (g => g.components.OfType<BoxCollider> ()).Where (c => c.enabled).ToList ();

		/// <summary>The nearest box (from position and scale) that the ray enters.</summary>
		public static bool Raycast (Ray ray, out RaycastHit hit)
		{
			hit = new RaycastHit ();
			float best = float.MaxValue;
			foreach (BoxCollider c in Colliders ()) {
				// Boxes ignore rotation, and a ray that starts inside one hits it at distance 0;
				// Unity's Raycast skips colliders that contain the origin.
				Vector3 p = c.transform.position - ray.origin, h = c.transform.localScale / 2;
				float near = 0, far = float.MaxValue;
				for (int i = 0; i < 3; i++) {
					float o = p[i], d = ray.direction[i], s = MathF.Abs (h[i]);
					if (MathF.Abs (d) < 1e-6f) {
						if (MathF.Abs (o) > s) far = -1;
						continue;
					}
					float a = (o - s) / d, b = (o + s) / d;
					near = MathF.Max (near, MathF.Min (a, b));
					far = MathF.Min (far, MathF.Max (a, b));
				}
				if (near <= far && near < best) {
					best = near;
					hit.transform = c.transform;
				}
			}
			return hit.transform != null;
		}

		static bool Overlap (BoxCollider a, BoxCollider b)
		{
			Vector3 d = a.transform.position - b.transform.position, s = (a.transform.localScale + b.transform.localScale) / 2;
			return MathF.Abs (d.x) < MathF.Abs (s.x) && MathF.Abs (d.y) < MathF.Abs (s.y) && MathF.Abs (d.z) < MathF.Abs (s.z);
		}

		/// <summary>Sends OnCollisionEnter to both objects of each pair that began to overlap.</summary>
		internal static void Collide ()
		{
			var now = new HashSet<(BoxCollider, BoxCollider)> ();
			List<BoxCollider> all = Colliders ();
			for (int i = 0; i < all.Count; i++)
				for (int j = i + 1; j < all.Count; j++)
					if (Overlap (all[i], all[j]))
						now.Add ((all[i], all[j]));
			// No Rigidbody is needed here: every newly overlapping pair of enabled boxes gets the
			// message.
			foreach (var (a, b) in now.Where (p => !touching.Contains (p)).ToList ()) {
				a.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = b.gameObject });
				b.gameObject.SendMessage ("OnCollisionEnter", new Collision { gameObject = a.gameObject });
			}
			touching = now;
		}
	}

	/// <summary>An orthographic camera: a screen point maps to a ray along the camera's forward.</summary>
	public class Camera : Behaviour
	{
		public float orthographicSize = 5;
		public static Camera main => GameObject.FindGameObjectWithTag ("MainCamera")?.GetComponent<Camera> ();

		public Ray ScreenPointToRay (Vector3 p)
		{
			float k = 2 * orthographicSize / Screen.height;
			return new Ray (transform.position + transform.right * ((p.x - Screen.width / 2f) * k) + transform.up * ((p.y - Screen.height / 2f) * k), transform.forward);
		}
	}

	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		internal static int tapFrames;
		static bool down, up;
		public static Vector3 mousePosition;
		public static Touch[] touches = new Touch[0];
		public static int touchCount => touches.Length;
		public static bool GetMouseButtonDown (int button) => button == 0 && down;
		public static bool GetMouseButtonUp (int button) => button == 0 && up;

		// A tap is a press in one frame and its release in the next.
		internal static void NextFrame ()
		{
			down = tapFrames == 2;
			up = tapFrames == 1;
			touches = tapFrames == 0 ? new Touch[0] : new[] { new Touch { position = mousePosition, phase = down ? TouchPhase.Began : TouchPhase.Ended } };
			tapFrames = Math.Max (0, tapFrames - 1);
		}
	}

	public static class Screen
	{
		/// <summary>
		/// A fixed screen size; Unity reports the real one.
		/// </summary>
		public static int width = 800, height = 480;
	}

	public static class Time
	{
		public static float deltaTime, time, timeScale = 1;
	}

	/// <summary>Kept in memory.</summary>
	public static class PlayerPrefs
	{
		static Dictionary<string, int> ints = new Dictionary<string, int> ();
		public static int GetInt (string key) => ints.TryGetValue (key, out int v) ? v : 0;
		public static void SetInt (string key, int value) { ints[key] = value; }
		public static void DeleteAll () { ints.Clear (); }
	}

	/// <summary>Scenes are not written: loading records the name and destroys every object not kept; the host builds the new scene.</summary>
	public static class Application
	{
		public static string loadedLevelName = "";

		public static void LoadLevel (string name)
		{
			loadedLevelName = name;
			foreach (GameObject g in GameObject.all.Where (g => g.transform.parent == null && !g.kept).ToList ())
				Object.Destroy (g);
		}

		public static void LoadLevelAsync (string name) { LoadLevel (name); }
	}

	public static class Mathf
	{
		public static float Clamp (float v, float min, float max) => v < min ? min : v > max ? max : v;
	}

	public static class Random
	{
		static System.Random rnd = new System.Random ();
		public static int Range (int min, int max) => rnd.Next (min, max);
	}

	public static class Debug
	{
		public static void Log (object message) { Console.WriteLine (message); }
	}

	public static class Gizmos
	{
		public static Color color;
		public static void DrawSphere (Vector3 center, float radius) { }
		public static void DrawLine (Vector3 from, Vector3 to) { }
	}

	public class GUITexture : Behaviour
	{
		/// <summary>
		/// Unity also sizes a GUITexture by its transform's scale as a fraction of the screen; in
		/// GetScreenRect here, only this inset sets the size.
		/// </summary>
		public Rect pixelInset;
		public Color color = new Color (0.5f, 0.5f, 0.5f, 0.5f);

		/// <summary>The position is in viewport units (0..1), the inset in pixels.</summary>
		public Rect GetScreenRect () => new Rect (transform.position.x * Screen.width + pixelInset.x, transform.position.y * Screen.height + pixelInset.y, pixelInset.width, pixelInset.height);
	}

	public class GUIText : Behaviour
	{
		public string text = "";
		public int fontSize;
	}

	public class TextMesh : Component
	{
		public string text = "";
	}

	public class AudioSource : Behaviour
	{
		public AudioClip clip;
		public float volume = 1;
		public bool isPlaying { get; private set; }
		/// <summary>
		/// Only raises isPlaying, which then stays true; no sound is made, and nothing clears the
		/// flag when a clip would end.
		/// </summary>
		public void Play () { isPlaying = true; }
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }
	public class SpriteRenderer : Behaviour { public Sprite sprite; }
	public class MeshRenderer : Behaviour { }
	public class BoxCollider : Behaviour { }
	public class Animator : Behaviour { }
	public enum PrimitiveType { Cube }

	public class WaitForSeconds
	{
		public WaitForSeconds (float seconds) { }
	}

	/// <summary>The host's part (not Unity API): the frame step and taps.</summary>
	public static class Host
	{
		public static void Step (float dt = 0.02f)
		{
			Time.deltaTime = dt * Time.timeScale;
			Time.time += Time.deltaTime;
			Input.NextFrame ();
			foreach (MonoBehaviour b in Live ().Where (b => !b.awoken)) {
				b.awoken = true;
				b.Call ("Awake");
			}
			foreach (MonoBehaviour b in Live ().Where (b => b.enabled && !b.started)) {
				b.started = true;
				b.Call ("Start");
			}
			// Runs once per Step, where Unity runs FixedUpdate on its own fixed timestep, zero or
			// more times a frame.
			Each ("FixedUpdate");
			Physics.Collide ();
			if (Input.GetMouseButtonDown (0) && Camera.main != null && Physics.Raycast (Camera.main.ScreenPointToRay (Input.mousePosition), out RaycastHit hit))
				hit.transform.gameObject.SendMessage ("OnMouseDown");
			Each ("Update");
			MonoBehaviour.RunInvokes ();
			Object.EndFrame ();
		}

		public static void Run (float seconds, float dt = 0.02f)
		{
			for (int i = (int)MathF.Round (seconds / dt); i > 0; i--)
				Step (dt);
		}

		/// <summary>Presses at the point in the next frame and releases it in the one after.</summary>
		public static void Tap (float x, float y)
		{
			Input.mousePosition = new Vector3 (x, y);
			Input.tapFrames = 2;
		}

		/// <summary>Empties the world and the stored values, for a new run.</summary>
		public static void Reset ()
		{
			GameObject.all.Clear ();
			Object.doomed.Clear ();
			MonoBehaviour.invokes.Clear ();
			PlayerPrefs.DeleteAll ();
			Time.time = 0;
			Time.timeScale = 1;
			Input.tapFrames = 0;
			Application.loadedLevelName = "";
		}

		static List<MonoBehaviour> Live () => GameObject.all.Where (g => g.activeInHierarchy).SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();

		static void Each (string method)
		{
			foreach (MonoBehaviour b in Live ())
				if (b.enabled && b.started && !b.destroyed && b.gameObject.activeInHierarchy)
					b.Call (method);
		}
	}
}

// Stand-in for the engine's core: objects, components, transforms, scripts and their messages,
// time, the log, scene loading, and the player that runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		public virtual string name { get; set; }

		/// <summary>
		/// The original must be a GameObject here, so cloning a component throws, while Unity's
		/// Instantiate accepts one.
		/// </summary>
		public static Object Instantiate (Object original, Vector3 position, Quaternion rotation)
		{
			var g = ((GameObject)original).Copy ();
			g.name += "(Clone)";
			g.transform.position = position;
			g.transform.rotation = rotation;
			return g;
		}

		// takes effect at the end of the frame
		public static void Destroy (Object obj) => Player.doomed.Add ((GameObject)obj);

		public static void DontDestroyOnLoad (Object target) => Player.kept.Add (((GameObject)target).transform);
	}

	public class GameObject : Object
	{
		internal List<Component> components = new ();
		internal bool active = true;
		public Transform transform;

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			Player.roots.Add (transform);
		}

		public bool activeSelf => active;
		public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
		/// <summary>
		/// Only the flag changes and no OnEnable or OnDisable message is sent, unlike Unity.
		/// </summary>
		public void SetActive (bool value) => active = value;
		public T GetComponent<T> () where T : Component => components.OfType<T> ().FirstOrDefault ();
		/// <summary>
		/// Inactive objects are included here, while Unity's call without arguments skips
		/// components on inactive objects.
		/// </summary>
		public T[] GetComponentsInChildren<T> () where T : Component => Tree ().SelectMany (g => g.components.OfType<T> ()).ToArray ();

		public T AddComponent<T> () where T : Component, new ()
		{
			var c = new T { gameObject = this };
			components.Add (c);
			return c;
		}

		// active scene objects only
		public static GameObject Find (string name) => Player.All ().FirstOrDefault (g => g.name == name);

		public Rigidbody rigidbody => GetComponent<Rigidbody> ();
		public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D> ();
		public Renderer renderer => GetComponent<Renderer> ();
		public ParticleSystem particleSystem => GetComponent<ParticleSystem> ();

		internal IEnumerable<GameObject> Tree () => transform.children.SelectMany (c => c.gameObject.Tree ()).Prepend (this);

		// sends a message to every script on this object
		internal void Message (string method, params object[] args)
		{
			foreach (var b in components.OfType<MonoBehaviour> ().ToList ())
				b.Send (method, args);
		}

		internal GameObject Copy ()
		{
			var g = new GameObject (name) { active = active };
			var t = g.transform;
			(t.localPosition, t.localRotation, t.localScale) = (transform.localPosition, transform.localRotation, transform.localScale);
			foreach (var c in components.Where (c => c != transform))
				g.components.Add (c.Clone (g));
			foreach (var child in transform.children)
				child.gameObject.Copy ().transform.Attach (t);
			return g;
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }
		public T GetComponent<T> () where T : Component => gameObject.GetComponent<T> ();
		public Rigidbody rigidbody => gameObject.rigidbody;
		public Renderer renderer => gameObject.renderer;
		public GUIText guiText => GetComponent<GUIText> ();
		public GUITexture guiTexture => GetComponent<GUITexture> ();

		// what the printout shows of this component, if anything
		internal virtual string Show () => null;

		internal Component Clone (GameObject g)
		{
			var c = (Component)MemberwiseClone ();
			c.gameObject = g;
			c.Copied ();
			return c;
		}

		internal virtual void Copied () {}
	}

	public class Behaviour : Component
	{
		/// <summary>
		/// Nothing in this stub reads the flag, so a disabled script still gets Update and the
		/// other messages, unlike Unity.
		/// </summary>
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		internal bool started;

		internal void Send (string method, params object[] args) =>
			GetType ().GetMethod (method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (this, args);

		public void InvokeRepeating (string methodName, float time, float repeatRate) =>
			Player.invokes.Add ((this, methodName, Time.time + time, repeatRate));

		// runs to the first yield now, then on from frame to frame
		public void StartCoroutine (string methodName)
		{
			var e = (IEnumerator)GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).Invoke (this, null);
			// The yielded value is ignored and each routine steps once a frame, so a yielded
			// WaitForSeconds does not wait as it does in Unity.
			if (e.MoveNext ())
				Player.routines.Add (e);
		}
	}

	public enum Space { World, Self }

	// Position and rotation are world values, kept as local ones under the parent.
	public class Transform : Component
	{
		Transform p;
		internal List<Transform> children = new ();
		public Vector3 localPosition, localScale = Vector3.one;
		public Quaternion localRotation = Quaternion.identity;

		// keeps the world pose
		public Transform parent {
			get => p;
			set { var (pos, rot) = (position, rotation); Attach (value); position = pos; rotation = rot; }
		}

		internal void Detach () => (p?.children ?? Player.roots).Remove (this);

		internal void Attach (Transform t)
		{
			Detach ();
			p = t;
			(t?.children ?? Player.roots).Add (this);
		}

		public Transform root => p == null ? this : p.root;

		public Vector3 position {
			get => p == null ? localPosition : p.TransformPoint (localPosition);
			set => localPosition = p == null ? value : p.InverseTransformPoint (value);
		}

		public Quaternion rotation {
			get => p == null ? localRotation : p.rotation * localRotation;
			set => localRotation = p == null ? value : Quaternion.Inverse (p.rotation) * value;
		}

		public Vector3 TransformPoint (Vector3 v)
		{
			v = localPosition + localRotation * Vector3.Scale (localScale, v);
			return p == null ? v : p.TransformPoint (v);
		}

		internal Vector3 InverseTransformPoint (Vector3 v)
		{
			v = Quaternion.Inverse (localRotation) * ((p == null ? v : p.InverseTransformPoint (v)) - localPosition);
			return new Vector3 (v.x / localScale.x, v.y / localScale.y, v.z / localScale.z);
		}

		public void Rotate (float xAngle, float yAngle, float zAngle) => Rotate (new Vector3 (xAngle, yAngle, zAngle));

		public void Rotate (Vector3 eulers, Space relativeTo = Space.Self)
		{
			if (relativeTo == Space.Self)
				localRotation *= Quaternion.Euler (eulers);
			else
				rotation = Quaternion.Euler (eulers) * rotation;
		}

		public void RotateAround (Vector3 point, Vector3 axis, float angle)
		{
			var q = Quaternion.AngleAxis (angle, axis);
			position = point + q * (position - point);
			rotation = q * rotation;
		}

		public void LookAt (Vector3 worldPosition) => rotation = Quaternion.LookRotation (worldPosition - position);

		internal override string Show () => $"at {position} rot {rotation.eulerAngles}" + (localScale.ToString () == "(1.0, 1.0, 1.0)" ? "" : $" scale {localScale}");
	}

	public static class Time
	{
		internal static int frame;
		/// <summary>
		/// The time step is fixed at a sixtieth of a second, while in Unity it varies from frame to
		/// frame.
		/// </summary>
		public const float deltaTime = 1 / 60f;
		public static float time => frame * deltaTime;
	}

	public static class Debug
	{
		public static void Log (object message) => Console.WriteLine (message);
	}

	public static class Application
	{
		internal static Action[] levels;
		internal static int? next;
		internal static bool quit;
		public static int loadedLevel { get; internal set; }

		// takes effect at the end of the frame
		public static void LoadLevel (int index) => next = index;
		public static void Quit () => quit = true;
	}

	public static class Resources
	{
		/// <summary>
		/// Only PNG files in a Resources folder beside the program load here, and a missing file
		/// throws, where Unity returns null.
		/// </summary>
		public static Object Load (string path)
		{
			var t = new Texture2D (2, 2) { name = path };
			return t.LoadImage (File.ReadAllBytes (Path.Combine (AppContext.BaseDirectory, "Resources", path + ".png"))) ? t : null;
		}
	}

	// The player: loads the example's scenes and runs the frames.
	static class Player
	{
		internal static List<Transform> roots = new (), kept = new ();
		internal static List<GameObject> doomed = new ();
		internal static List<(MonoBehaviour b, string method, float at, float rate)> invokes = new ();
		internal static List<IEnumerator> routines = new ();
		static GameObject pressed;

		internal static List<GameObject> All () => roots.ToList ().SelectMany (t => t.gameObject.Tree ()).Where (g => g.activeInHierarchy).ToList ();
		static List<MonoBehaviour> Scripts () => All ().SelectMany (g => g.components.OfType<MonoBehaviour> ()).ToList ();

		// sends a message to every started script in the scene
		internal static void Send (string method, params object[] args)
		{
			foreach (var b in Scripts ().Where (b => b.started))
				b.Send (method, args);
		}

		internal static void Begin (Action[] levels, int level)
		{
			roots.Clear ();
			kept.Clear ();
			Time.frame = 0;
			Application.quit = false;
			Input.Reset ();
			com.unity3d.player.UnityPlayer.currentActivity = new ();
			Application.levels = levels;
			Load (level);
		}

		static void Load (int level)
		{
			roots.RemoveAll (t => !kept.Contains (t));
			invokes.Clear ();
			routines.Clear ();
			Application.loadedLevel = level;
			Application.levels[level] ();
		}

		internal static void Frame ()
		{
			var fresh = Scripts ().Where (b => !b.started).ToList ();
			foreach (var b in fresh)
				b.Send ("Awake");
			// each new script hears that the app runs just after Awake, before Start
			foreach (var b in fresh)
				b.Send ("OnApplicationPause", false);
			foreach (var b in fresh) {
				b.started = true;
				b.Send ("Start");
			}
			if (Input.pause is bool paused)
				Send ("OnApplicationPause", paused);
			Physics.Step ();
			Mouse ();
			Send ("Update");
			for (int i = 0; i < invokes.Count; i++) {
				var v = invokes[i];
				if (Time.time >= v.at) {
					invokes[i] = (v.b, v.method, v.at + v.rate, v.rate);
					v.b.Send (v.method);
				}
			}
			routines.RemoveAll (e => !e.MoveNext ());
			Send ("LateUpdate");
			GUI.fields.Clear ();
			Send ("OnGUI");
			foreach (var g in doomed)
				g.transform.Detach ();
			doomed.Clear ();
			if (Application.next is int level) {
				Console.WriteLine ($"level {level} loaded");
				Load (level);
			}
			Application.next = null;
			Input.EndFrame ();
			Time.frame++;
		}

		// a click presses a UI button; the mouse messages go to the collider picked when the left button
		// went down
		static void Mouse ()
		{
			if (Input.click != null)
				GameObject.Find (Input.click)?.GetComponent<UI.Button> ()?.onClick ();
			if (Input.down.Contains (KeyCode.Mouse0)) {
				pressed = Physics.Pick ();
				pressed?.Message ("OnMouseDown");
			}
			if (Input.GetMouseButton (0))
				pressed?.Message ("OnMouseDrag");
			if (Input.up.Contains (KeyCode.Mouse0)) {
				pressed?.Message ("OnMouseUp");
				pressed = null;
			}
		}
	}
}

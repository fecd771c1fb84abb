// Stand-in for the engine's input and the phone's sensors; the example sets them from its
// input words, one line a frame.
using System.Collections.Generic;

namespace UnityEngine
{
	public enum KeyCode { Space, A, Menu, Mouse0 }
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position, deltaPosition;
		public TouchPhase phase;
	}

	public class Gyroscope
	{
		public bool enabled;
		public Quaternion attitude = Quaternion.identity;
		public Vector3 gravity;
	}

	public class Compass
	{
		public bool enabled;
	}

	public static class Input
	{
		internal static HashSet<KeyCode> held = new (), down = new (), up = new ();
		internal static Vector2 axes;
		internal static bool? pause;
		internal static string typed = "", click;

		public static Vector3 mousePosition { get; internal set; }
		public static Touch[] touches { get; internal set; }
		public static Gyroscope gyro { get; private set; }
		public static Compass compass { get; private set; }
		public static Vector3 acceleration { get; internal set; }

		public static bool anyKeyDown => down.Count > 0;
		public static bool GetKeyDown (KeyCode key) => down.Contains (key);
		public static bool GetKeyUp (KeyCode key) => up.Contains (key);
		public static bool GetMouseButton (int button) => held.Contains (KeyCode.Mouse0 + button);
		/// <summary>
		/// Any name but "Mouse X" gives the mouse's vertical move, while Unity throws for an axis
		/// it does not know.
		/// </summary>
		public static float GetAxis (string axisName) => axisName == "Mouse X" ? axes.x : axes.y;
		public static int touchCount => touches.Length;
		public static Touch GetTouch (int index) => touches[index];

		internal static void Reset ()
		{
			held.Clear ();
			mousePosition = acceleration = Vector3.zero;
			touches = new Touch[0];
			gyro = new Gyroscope ();
			compass = new Compass ();
			EndFrame ();
		}

		// the edges of this frame's input clear
		internal static void EndFrame ()
		{
			down.Clear ();
			up.Clear ();
			axes = Vector2.zero;
			pause = null;
			typed = "";
			click = null;
		}
	}
}

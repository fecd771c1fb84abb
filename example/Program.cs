// The start: builds the named scene, plays one frame for each input line, then prints the scene.
//	dotnet run --project example -- SCENE < input.txt
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using UnityEngine;

/// <summary>
/// Each scene builder in the table below places its objects, and the table's order is the index
/// that Application.LoadLevel and the printout use. Play resets the player, turns each input line's
/// words into key, mouse, touch, sensor and phone state, runs that line's frames, and prints the
/// scene tree.
/// </summary>
public static class Program
{
	// the levels, in the order that Application.LoadLevel numbers them
	static readonly (string name, Action build)[] scenes = {
		("CanvasKeepLife", () => Obj ("Keeper", Obj ("Canvas")).AddComponent<CanvasKeepLife> ()),
		("ONCLICK", () => {
			var b = Obj ("Reload", null, 0.5f, 0.5f);
			b.transform.localScale = new Vector3 (0.2f, 0.2f, 1);
			b.AddComponent<GUITexture> ();
			b.AddComponent<ONCLICK> ();
		}),
		("LOOKAT", () => Obj ("Eye", null, 0, 2, -5).AddComponent<LOOKAT> ().box = Obj ("Box").transform),
		("MC_AutoRotate", () => Obj ("Spinner").AddComponent<MC_AutoRotate> ().rotation = new Vector3 (0, 90, 0)),
		("MoveVertice", () => {
			var g = Obj ("Plane");
			// With one cell of size 2, the plane gets four corners at x and z of -1 and 1, joined
			// by two triangles.
			g.AddComponent<MeshFilter> ().mesh = Grid (1, 1, 2);
			g.AddComponent<MoveVertice> ();
		}),
		("RotateANDBorn", () => {
			var r = Obj ("Builder", null, 3).AddComponent<RotateANDBorn> ();
			r.cyclinder = Obj ("Cylinder").transform;
			r.c = Obj ("Stairs");
			// The step is only a template for the script to copy, so it is neither a root of the
			// scene nor printed.
			r.step = Prefab ("Step");
		}),
		("earth_rolling", () => Obj ("Earth").AddComponent<earth_rolling> ()),
		("map3rolling", () => Obj ("Map", null, 0, 0, 10).AddComponent<map3rolling> ().box = Obj ("Box").transform),
		("AddOil", () => {
			Cam ();
			var g = Obj ("Oil", null, -4.7f);
			g.AddComponent<Renderer> ();
			g.AddComponent<Rigidbody2D> ();
			g.AddComponent<AddOil> ();
		}),
		("CubeRotateAround", () => {
			Cam ();
			Body ("Cube", 3, 0, 0).gameObject.AddComponent<CubeRotateAround> ().cylinder = Obj ("Cylinder").transform;
			Box ("Wall", 2.9f, 0, -1.2f);
		}),
		("INPUT", () => {
			Box ("Floor", 0, -1, 0, 20, 2, 20);
			Box ("Block", 0, 7, 0);
			var b = Body ("Ball", 0, 0.5f, 0);
			b.constraints = RigidbodyConstraints.FreezePositionX | RigidbodyConstraints.FreezePositionZ;
			var s = b.gameObject.AddComponent<INPUT> ();
			s.cam = Cam (-20);
			(s.ps = Obj ("Trail")).AddComponent<ParticleSystem> ();
			(s.life = Obj ("Lives").AddComponent<GUIText> ()).text = "LIFE:III";
			s.fire = Prefab ("Fire");
		}),
		("TESTJUMP", () => {
			Cam ();
			Box ("Floor", 0, -1, 0, 20, 1, 20);
			Body ("Jumper", 0, 0, 0).gameObject.AddComponent<TESTJUMP> ();
		}),
		("randomMOVE", () => {
			Cam ();
			Body ("Ball", 0, 0, -7.8f).gameObject.AddComponent<randomMOVE> ();
			Box ("Wall", 3, 0, 0, 1, 20, 30);
			Box ("Crate", -3, 0, 0);
		}),
		("drag", () => {
			var d = Body ("Ball", 0, 0, 0).gameObject.AddComponent<drag> ();
			d.cam = Cam ();
			d.fire = Prefab ("Fire");
			Box ("Crate", 3, 0, 0);
		}),
		("dragRotate", () => {
			Cam ();
			var g = Box ("Globe", 0, 0, 0, 2, 2, 2);
			g.AddComponent<MeshFilter> ().mesh = Grid (1, 1, 1);
			var r = g.AddComponent<dragRotate> ();
			r.pt = Prefab ("pt");
			r.cube = Prefab ("cube");
		}),
		("fly_to_target", () => {
			Cam ();
			Box ("Cube MAIN", 0, 0, -8, 2, 2, 2);
			Body ("Rock", 0, 0, -3).useGravity = false;
			var n = Body ("Node", 0, 0, 0);
			n.useGravity = false;
			n.gameObject.AddComponent<fly_to_target> ();
		}),
		("whichSHOOT", () => {
			var w = Obj ("Shooter").AddComponent<whichSHOOT> ();
			w.cube = Box ("Cube MAIN", 0, 0, 0).transform;
			w.node = Prefab ("Node");
			// The Rigidbody and fly_to_target go on the template, so every Instantiate copy gets
			// its own clones of them through GameObject.Copy.
			w.node.AddComponent<Rigidbody> ();
			w.node.AddComponent<fly_to_target> ();
		}),
		("missleHome", () => {
			var m = Obj ("Launcher", null, 0, 10, 0).AddComponent<missleHome> ();
			m.thepic = new Texture2D (64, 64) { name = "matcap" };
			m.node = Prefab ("Missile");
			m.node.AddComponent<Rigidbody> ();
			m.node.AddComponent<selfHIT> ();
			// Parenting moves the renderer child out of the roots and under the detached template,
			// so it is copied with each missile and is not printed on its own.
			Obj ("Body", m.node).AddComponent<Renderer> ();
		}),
		("selfHIT", () => {
			// The first two bodies start 4 apart on the x axis and move toward each other at 3
			// each, while the third moves along x toward the box at (3, 5, 0).
			foreach (var (name, x, y, v) in new[] { ("1.5", -2f, 0f, 3f), ("2.5", 2f, 0f, -3f), ("3.5", 0f, 5f, 3f) }) {
				var b = Body (name, x, y, 0);
				b.useGravity = false;
				b.velocity = new Vector3 (v, 0, 0);
				b.gameObject.AddComponent<selfHIT> ();
			}
			Box ("Box", 3, 5, 0);
		}),
		("meter", () => {
			var g = Obj ("Meter");
			g.AddComponent<GUIText> ();
			g.AddComponent<meter> ();
			Body ("Cube MAIN", 0, 3.7f, 0);
			Box ("FLOOR", 0, 0, 0, 10, 1, 10);
		}),
		("gyroscope", () => {
			Obj ("Cube01", null, -2).AddComponent<gyroscope> ();
			Obj ("Cube02", null, 2).AddComponent<gyroscope> ();
		}),
		("SHOWGYRO", () => Obj ("Reader").AddComponent<SHOWGYRO> ()),
		("POPUP", () => {
			var canvas = Obj ("Canvas");
			var p = canvas.AddComponent<POPUP> ();
			// This is a child of the canvas that holds a UI Text for the popup to fill.
			GameObject Text (string name)
			{
				var g = Obj (name, canvas);
				g.AddComponent<UnityEngine.UI.Text> ();
				return g;
			}
			p.text = Obj ("WiFi", canvas);
			(p.text2, p.text3, p.text4) = (Text ("Battery"), Text ("Date"), Text ("Time"));
			p.unlockicon = Obj ("Unlock", canvas);
		}),
		("dragByFinger", () => {
			Cam (0);
			var plane = Obj ("default", null, 0, 0, 425);
			plane.transform.rotation = Quaternion.Euler (-90, 0, 0);
			plane.AddComponent<Renderer> ();
			// With 20 by 12 cells of 40, the grid spans 800 by 480 units around the plane's
			// origin.
			plane.AddComponent<MeshFilter> ().mesh = Grid (20, 12, 40);
			var canvas = Obj ("Canvas");
			var hint = Obj ("Hint", canvas).AddComponent<UnityEngine.UI.Text> ();
			hint.text = "Touch the jelly";
			// a pusher under its hand, beside its ring
			dragByFinger Pusher (string name, float x)
			{
				var hand = Obj (name + " hand", null, x, 0, 425);
				// The parent is set before the world position, so the pusher and its ring sit
				// exactly on the hand. For "Cube" at x -100, each has a local position of zero
				// under a hand at (-100, 0, 425).
				var d = Obj (name, hand, x, 0, 425).AddComponent<dragByFinger> ();
				(d.round = Obj (name + " ring", hand, x, 0, 425)).AddComponent<Renderer> ();
				d.textbox = hint;
				return d;
			}
			var cube = Pusher ("Cube", -100);
			Pusher ("Cube2", 100);
			// Only the first pusher is wired to the buttons. A "click=Button2" word makes the
			// player find the button by name and call cube.usage with "cn".
			foreach (var (name, click) in new (string, Action)[] { ("Button1", () => cube.usage ("jp")), ("Button2", () => cube.usage ("cn")), ("Button3", () => cube.usage ("en")), ("Link", cube.bp) })
				Obj (name, canvas).AddComponent<UnityEngine.UI.Button> ().onClick = click;
		}),
	};

	public static int Main (string[] args)
	{
		// With no scene name or an unknown one, the valid names are printed and the exit code is
		// 1.
		if (args.Length == 0 || !scenes.Any (s => s.name == args[0])) {
			Console.WriteLine ("Scenes: " + string.Join (", ", scenes.Select (s => s.name)));
			return 1;
		}
		Console.Write (Play (args[0], Console.In));
		return 0;
	}

	// plays the scene, one frame for each input line, and returns the printout
	public static string Play (string scene, TextReader input)
	{
		// This makes float.Parse read a dot as the decimal mark and makes the printout write one,
		// on any machine.
		CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
		// The player gets every builder so that LoadLevel can build any scene by its position. The
		// name must be in the table, which Main checks.
		Player.Begin (scenes.Select (s => s.build).ToArray (), Array.FindIndex (scenes, s => s.name == scene));
		// The loop stops at the end of the input, or once a script has called Application.Quit.
		for (string line; !Application.quit && (line = input.ReadLine ()) != null;) {
			int wait = 0;
			bool show = false;
			// Touches are rebuilt from each line, so a finger with no touch word on a line is gone
			// for that frame.
			var fingers = new List<Touch> ();
			var phone = com.unity3d.player.UnityPlayer.currentActivity;
			foreach (var word in line.Split (' ', StringSplitOptions.RemoveEmptyEntries)) {
				// The value is everything after the first '=', so it may itself hold '='. For
				// example, "share=text/plain,a=b" gives "text/plain,a=b".
				var value = word.Contains ('=') ? word[(word.IndexOf ('=') + 1)..] : "";
				var n = value.Split (',');
				// A word with no '=' is matched whole and has an empty value, as with "show" or
				// "pause".
				switch (word.Split ('=')[0]) {
				case "key":
					// "down" lasts one frame because Input.EndFrame clears it, while "held" keeps
					// the key pressed until a keyup word.
					Input.held.Add (Enum.Parse<KeyCode> (value));
					Input.down.Add (Enum.Parse<KeyCode> (value));
					break;
				case "keyup":
					Input.held.Remove (Enum.Parse<KeyCode> (value));
					Input.up.Add (Enum.Parse<KeyCode> (value));
					break;
				case "mouse":
					var to = new Vector3 (float.Parse (n[0]), float.Parse (n[1]), 0);
					// The mouse axes are a tenth of the move. Going from (0, 0) to (100, 50) gives
					// Mouse X 10 and Mouse Y 5 for this frame only.
					Input.axes = (to - Input.mousePosition) * 0.1f;
					Input.mousePosition = to;
					break;
				case "touch":
					var at = new Vector2 (float.Parse (n[0]), float.Parse (n[1]));
					var phase = Enum.Parse<TouchPhase> (n[2]);
					// a finger's move since the last line is its delta
					var from = phase != TouchPhase.Began && Input.touches.Length > fingers.Count ? Input.touches[fingers.Count].position : at;
					// The n-th touch word of this line is paired with the n-th touch of the
					// previous line, which Input.touches still holds until the words are parsed. A
					// Began touch, or one with no earlier partner, gets a zero delta.
					fingers.Add (new Touch { position = at, deltaPosition = (Vector3)at - from, phase = phase });
					break;
				case "gyro":
					Input.gyro.attitude = new Quaternion (float.Parse (n[0]), float.Parse (n[1]), float.Parse (n[2]), float.Parse (n[3]));
					break;
				case "accel":
					Input.acceleration = Vector (n);
					break;
				case "gravity":
					Input.gyro.gravity = Vector (n);
					break;
				case "pause":
				case "resume":
					// The flag is sent to the started scripts on the next frame, then cleared.
					Input.pause = word == "pause";
					break;
				case "share":
					// The first comma-separated part is the intent's type and the rest of the
					// value is the shared item, commas included. For example,
					// "share=text/plain,hi,there" shares "hi,there". Types containing "text" store
					// it as text, and all others as a URI stream.
					phone.intent = new android.content.Intent (n[0]);
					var shared = value[(n[0].Length + 1)..];
					if (n[0].Contains ("text"))
						phone.intent.putExtra (android.content.Intent.EXTRA_TEXT, shared);
					else
						phone.intent.putExtra (android.content.Intent.EXTRA_STREAM, android.net.Uri.parse (shared));
					break;
				case "type":
					// Several type words on one line append, and the text is cleared after the
					// first frame.
					Input.typed += value;
					break;
				case "click":
					Input.click = value;
					break;
				case "battery":
					// The level is out of the activity's scale of 100.
					phone.level = int.Parse (value);
					break;
				case "wifi":
					phone.wifi = value == "1";
					break;
				case "wait":
					// "wait=N" runs N extra frames, so a line gets N+1 frames in all, and
					// "wait=59" covers one second at 1/60 each. Key edges, mouse axes, clicks,
					// typed text and pause take effect only in the first of them, because EndFrame
					// clears them.
					wait = int.Parse (value);
					break;
				case "show":
					show = true;
					break;
				default:
					Console.WriteLine ("unknown input word: " + word);
					break;
				}
			}
			// The touches are stored only after every word has been read, so the delta lookups
			// above see the previous line's touches.
			Input.touches = fingers.ToArray ();
			for (int i = 0; i <= wait && !Application.quit; i++)
				Player.Frame ();
			if (show)
				Console.Write (Print ());
		}
		// The final printout is made even when the loop ended through Quit.
		return Print ();
	}

	static string Print ()
	{
		// The header gives the loaded level index and whether a script turned the gyroscope on.
		// The GUI line lists the fields drawn by the last OnGUI pass.
		var o = new StringBuilder ($"level {Application.loadedLevel}{(Input.gyro.enabled ? ", gyroscope on" : "")}\n");
		foreach (var t in Player.roots)
			Print (o, t, "");
		if (GUI.fields.Count > 0)
			o.Append ("GUI: " + string.Join (" | ", GUI.fields) + "\n");
		return o.ToString ();
	}

	// each object with what its components show, children indented
	static void Print (StringBuilder o, Transform t, string indent)
	{
		var g = t.gameObject;
		// Every root is printed, inactive ones included. Components whose Show returns null add
		// nothing.
		o.Append ($"{indent}{g.name}{(g.activeSelf ? "" : " (inactive)")}: {string.Join ("; ", g.components.Select (c => c.Show ()).Where (s => s != null))}\n");
		foreach (var c in t.children)
			Print (o, c, indent + "  ");
	}

	// a scene object at a place, under a parent if one is given
	static GameObject Obj (string name, GameObject parent = null, float x = 0, float y = 0, float z = 0)
	{
		var g = new GameObject (name);
		// The parent is set first so that the given place is a world position, not one relative to
		// the parent.
		g.transform.parent = parent?.transform;
		g.transform.position = new Vector3 (x, y, z);
		return g;
	}

	static Vector3 Vector (string[] n) => new Vector3 (float.Parse (n[0]), float.Parse (n[1]), float.Parse (n[2]));

	static Camera Cam (float z = -10) => Obj ("Main Camera", null, 0, 0, z).AddComponent<Camera> ();

	// a box that collides, of the given size
	static GameObject Box (string name, float x, float y, float z, float sx = 1, float sy = 1, float sz = 1)
	{
		var g = Obj (name, null, x, y, z);
		g.transform.localScale = new Vector3 (sx, sy, sz);
		g.AddComponent<Renderer> ();
		g.AddComponent<Collider> ();
		return g;
	}

	static Rigidbody Body (string name, float x, float y, float z) => Box (name, x, y, z).AddComponent<Rigidbody> ();

	// built with the scene but kept out of it, for Instantiate to copy
	static GameObject Prefab (string name)
	{
		var g = new GameObject (name);
		// The constructor added it to the roots, and Detach takes it out again. It is then neither
		// updated, found nor printed, yet Instantiate can still copy it.
		g.transform.Detach ();
		return g;
	}

	// a flat grid of n by m cells in the local x-z plane, centred on the origin
	static Mesh Grid (int n, int m, float cell)
	{
		var v = new List<Vector3> ();
		var t = new List<int> ();
		for (int i = 0; i <= n; i++)
			for (int j = 0; j <= m; j++) {
				v.Add (new Vector3 ((i - n / 2f) * cell, 0, (j - m / 2f) * cell));
				// Vertex (i, j) has index i*(m+1)+j, and each cell adds two triangles. For one
				// cell, the vertices 0 to 3 give triangles 0,1,2 and 1,3,2.
				int a = i * (m + 1) + j;
				if (i < n && j < m)
					t.AddRange (new[] { a, a + 1, a + m + 1, a + 1, a + m + 2, a + m + 1 });
			}
		return new Mesh { vertices = v.ToArray (), triangles = t.ToArray () };
	}
}

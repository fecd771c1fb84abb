// Stand-in for the engine's renderer side: cameras, renderers and materials, textures, meshes,
// the old GUI components, particles and the screen. Nothing is drawn; the printout shows it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;

namespace UnityEngine
{
	public class Renderer : Behaviour
	{
		public Material material = new Material ();
		public bool isVisible => Camera.main.Sees (transform.position);
		internal override void Copied () => material = material.Copy ();
		internal override string Show () => (enabled ? "shown" : "hidden") + material;
	}

	public class Material
	{
		public Color color = Color.white;
		Dictionary<string, object> props = new ();
		public Texture mainTexture { set => SetTexture ("_MainTex", value); }
		public void SetTexture (string name, Texture value) => props[name] = value;
		public void SetTextureScale (string name, Vector2 value) => props[name + " scale"] = value;
		public void SetTextureOffset (string name, Vector2 value) => props[name + " offset"] = value;
		internal Material Copy () => new Material { color = color, props = new (props) };
		public override string ToString () => (color.ToString () == Color.white.ToString () ? "" : $", colour {color}") + string.Concat (props.Select (p => $", {p.Key} {p.Value}"));
	}

	public enum TextureWrapMode { Repeat }

	public class Texture : Object
	{
		public int width, height;
		public TextureWrapMode wrapMode;
		public override string ToString () => $"{name} {width}x{height}";
	}

	public class Texture2D : Texture
	{
		public Texture2D (int width, int height) { this.width = width; this.height = height; }

		// false, and the size kept, when the data is no image
		public bool LoadImage (byte[] data)
		{
			try {
				var image = StbImageSharp.ImageResult.FromMemory (data, StbImageSharp.ColorComponents.RedGreenBlueAlpha);
				(width, height) = (image.Width, image.Height);
				return true;
			} catch (Exception) {
				return false;
			}
		}
	}

	public class Mesh
	{
		Vector3[] v = new Vector3[0];
		internal Vector3[] normals;
		public int[] triangles = new int[0];
		public Vector3[] vertices { get => (Vector3[])v.Clone (); set => v = (Vector3[])value.Clone (); }
		public void MarkDynamic () {}

		// each vertex gets the sum of its faces' normals, normalized
		public void RecalculateNormals ()
		{
			normals = new Vector3[v.Length];
			for (int i = 0; i + 2 < triangles.Length; i += 3) {
				int a = triangles[i], b = triangles[i + 1], c = triangles[i + 2];
				var n = Vector3.Cross (v[b] - v[a], v[c] - v[a]);
				normals[a] += n;
				normals[b] += n;
				normals[c] += n;
			}
			for (int i = 0; i < v.Length; i++)
				normals[i] = normals[i].normalized;
		}

		public override string ToString ()
		{
			var c = v.Aggregate (Vector3.zero, (a, b) => a + b) / v.Length;
			return $"{v.Length} vertices about ({c.x:F3}, {c.y:F3}, {c.z:F3})";
		}
	}

	public class MeshFilter : Component
	{
		public Mesh mesh;
		internal override string Show () => "mesh " + mesh;
	}

	public class Camera : Behaviour
	{
		public float fieldOfView = 60;
		public static Camera main => Player.All ().Select (g => g.GetComponent<Camera> ()).FirstOrDefault (c => c != null);

		// a perspective view of an 800x480 screen; position.z is the depth before the camera
		float Pixel (float depth) => depth * MathF.Tan (fieldOfView * Mathf.Deg2Rad / 2) / 240;
		public Vector3 ScreenToWorldPoint (Vector3 position) => transform.position + transform.rotation * new Vector3 ((position.x - 400) * Pixel (position.z), (position.y - 240) * Pixel (position.z), position.z);

		internal bool Sees (Vector3 point)
		{
			var v = Quaternion.Inverse (transform.rotation) * (point - transform.position);
			return v.z > 0.3f && Math.Abs (v.x) <= 400 * Pixel (v.z) && Math.Abs (v.y) <= 240 * Pixel (v.z);
		}

		internal override string Show () => $"field of view {fieldOfView:F1}";
	}

	public static class Screen
	{
		public static float dpi => 240;
	}

	public class GUIText : Behaviour
	{
		public string text;
		internal override string Show () => $"text \"{text}\"";
	}

	// its position is in the screen's fractions, its scale the fraction it covers
	public class GUITexture : Behaviour
	{
		public bool HitTest (Vector3 screenPosition)
		{
			Vector3 c = transform.position, s = transform.localScale;
			return Math.Abs (screenPosition.x / 800 - c.x) <= s.x / 2 && Math.Abs (screenPosition.y / 480 - c.y) <= s.y / 2;
		}
	}

	public class ParticleSystem : Component
	{
		public float gravityModifier, startSize;
		internal override string Show () => $"particles gravity {gravityModifier:F2} size {startSize:F2}";
	}

	// what the fields drew this frame shows in the printout
	public static class GUI
	{
		internal static List<string> fields = new ();

		// the text typed this frame goes into the first field drawn
		public static string TextField (Rect position, string text, int maxLength)
		{
			text += Input.typed;
			Input.typed = "";
			text = text.Length > maxLength ? text[..maxLength] : text;
			fields.Add (text);
			return text;
		}
	}

	// reads http, https and file URLs at once, so a yielded WWW is always done
	public class WWW
	{
		public string error;
		public Texture2D texture = new Texture2D (8, 8);

		public WWW (string url)
		{
			texture.name = url;
			try {
				texture.LoadImage (url.StartsWith ("file:") ? File.ReadAllBytes (new Uri (url).LocalPath) : new HttpClient ().GetByteArrayAsync (url).Result);
			} catch (Exception e) {
				error = e.Message;
			}
		}
	}
}

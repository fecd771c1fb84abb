/*
 * Plays the dragByFinger scene with scripted touches, key releases, clicks, typed text and shared
 * links, then checks the result through scene objects or the printout that Scene.Play returns. The
 * helpers read the vertices of the mesh on the object named default, an object's position, and the
 * one printout line for default, which carries its material and so the loaded picture. Each Play
 * starts the scene afresh: a later play without a share shows no texture.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class JellyTests
{
	/// <summary>
	/// wide.png is expected to load as 16x8 and jelly-JP.png as 8x8, both from beside the test
	/// assembly.
	/// </summary>
	static readonly string wide = Path.Combine (AppContext.BaseDirectory, "wide.png"), square = Path.Combine (AppContext.BaseDirectory, "Resources", "jelly-JP.png");
	static Vector3[] Mesh () => GameObject.Find ("default").GetComponent<MeshFilter> ().mesh.vertices;
	static Vector3 At (string name) => GameObject.Find (name).transform.position;
	static string Plane (string printout) => printout.Split ('\n').Single (l => l.StartsWith ("default:"));

	[Fact]
	public void BothPushersBulgeTheMeshAndMovesShearIt ()
	{
		// One empty frame gives the rest shape. The mesh rises above 0.5 near x = -100 and x =
		// 100, where the pushers sit, and stays flat at the edges, x = ±400.
		Scene.Play ("dragByFinger", "\n");
		var rest = Mesh ();
		Assert.True (rest.Where (v => Math.Abs (v.x + 100) <= 20).Max (v => v.y) > 0.5f);
		Assert.True (rest.Where (v => Math.Abs (v.x - 100) <= 20).Max (v => v.y) > 0.5f);
		Assert.All (rest.Where (v => Math.Abs (v.x) == 400), v => Assert.Equal (0, v.y));
		// Zip pairs vertices by index, so a 20-pixel drag up must leave more than four of them at
		// smaller z than at rest.
		Scene.Play ("dragByFinger", "touch=300,240,Began\ntouch=300,260,Moved\n\n");
		Assert.True (Mesh ().Zip (rest).Count (p => p.First.z < p.Second.z) > 4);
	}

	[Fact]
	public void OneFingerDragsTheNearerPusher ()
	{
		// Only Cube2 moves, from its rest place (100, 0, 425). The touch's 30 pixels right and 10
		// up become 30 more in z and 10 more in y.
		Scene.Play ("dragByFinger", "touch=500,240,Began\ntouch=530,250,Moved");
		Assert.Equal ("(100.0, 10.0, 455.0)", At ("Cube2").ToString ());
		Assert.Equal ("(-100.0, 0.0, 425.0)", At ("Cube").ToString ());
	}

	[Fact]
	public void TwoFingersPlaceSizeAndRingTheChosenPusher ()
	{
		// Two touches 200 pixels apart, both moving 20 pixels up, bring Cube2 between them at x 0.
		// The hand, the pusher and its ring share one place, and the ring's x and z scale of 11.1
		// is a third of the pusher's 33.3.
		var o = Scene.Play ("dragByFinger", "touch=300,240,Began touch=500,240,Began\ntouch=300,260,Moved touch=500,260,Moved");
		Assert.Contains ("Cube2 hand: at (0.0, 20.4, 425.0)", o);
		Assert.Contains ("  Cube2: at (0.0, 20.4, 425.0) rot (0.0, 0.0, 0.0) scale (33.3, 33.3, 33.3)", o);
		Assert.Contains ("Cube2 ring: at (0.0, 20.4, 425.0) rot (0.0, 0.0, 0.0) scale (11.1, 1.0, 11.1); shown", o);
		Assert.Contains ("Cube hand: at (-100.0, 0.0, 425.0)", o);
		// Ending one of the two touches on the last frame hides the ring again.
		Assert.Contains ("Cube2 ring: at (0.0, 20.4, 425.0) rot (0.0, 0.0, 0.0) scale (11.1, 1.0, 11.1); hidden",
			Scene.Play ("dragByFinger", "touch=300,240,Began touch=500,240,Began\ntouch=300,260,Moved touch=500,260,Ended"));
	}

	[Fact]
	public void ThreeFingersScrollTheTexture ()
	{
		// A third touch that slides 50 pixels right scrolls the main texture offset to -0.5 in x.
		Assert.Contains ("_MainTex offset (-0.5, 0.0)", Scene.Play ("dragByFinger", "touch=1,1,Began touch=2,2,Began touch=400,100,Began\ntouch=1,1,Moved touch=2,2,Moved touch=450,100,Moved"));
	}

	[Fact]
	public void SharedPicturesLoadFittedAndHideTheButtons ()
	{
		// A link shared as plain text still loads. The 16x8 picture is twice as wide as high, so
		// it shows at half scale in x with no offset, and Button1 goes inactive.
		var o = Scene.Play ("dragByFinger", $"share=text/plain,file://{wide}\n\n");
		Assert.Contains ("wide.png 16x8, _MainTex scale (0.5, 1.0), _MainTex offset (0.0, 0.0)", Plane (o));
		Assert.Contains ("  Button1 (inactive)", o);
		o = Scene.Play ("dragByFinger", $"share=image/png,content://media{square}");
		Assert.Contains ("_MainTex  8x8, _MainTex scale (1.0, 1.0), _MainTex offset (-0.3, 0.0)", Plane (o));
		Assert.Contains ("  Button3 (inactive)", o);
		// Without a share the plane carries no texture and Button1 is active.
		o = Scene.Play ("dragByFinger", "\n\n");
		Assert.DoesNotContain ("_MainTex", Plane (o));
		Assert.Contains ("  Button1: ", o);
	}

	[Fact]
	public void MenuAndTheLinkButtonLoadATypedLink ()
	{
		// A link typed while the field is open loads on the second Menu release or Link click.
		// Typed before Menu opens the field, it loads nothing.
		Assert.Contains ("wide.png 16x8", Plane (Scene.Play ("dragByFinger", $"keyup=Menu\ntype=file://{wide}\nkeyup=Menu\n\n")));
		Assert.Contains ("wide.png 16x8", Plane (Scene.Play ("dragByFinger", $"click=Link\ntype=file://{wide}\nclick=Link\n\n")));
		Assert.DoesNotContain ("_MainTex", Plane (Scene.Play ("dragByFinger", $"type=file://{wide}\nkeyup=Menu\n\n")));
	}

	[Fact]
	public void UsageLoadsTheSampleOnlyWhileNoLinkIsTyped ()
	{
		// Button1 loads the jelly-JP sample and leaves Cube2 at rest with scale 30. Button3 loads
		// nothing once a link has been typed.
		var o = Scene.Play ("dragByFinger", "click=Button1");
		Assert.Contains ("_MainTex jelly-JP 8x8", o);
		Assert.Contains ("  Cube2: at (100.0, 0.0, 425.0) rot (0.0, 0.0, 0.0) scale (30.0, 30.0, 30.0)", o);
		Assert.DoesNotContain ("jelly-EN", Scene.Play ("dragByFinger", "keyup=Menu\ntype=x\nclick=Button3"));
	}

	[Fact]
	public void HintShowsOnlyWhileTheFieldIsEmptyAndPauseQuits ()
	{
		Assert.Contains ("Hint: at (0.0, 0.0, 0.0) rot (0.0, 0.0, 0.0); text \"Touch the jelly\"\n", Scene.Play ("dragByFinger", "\n"));
		Assert.Contains ("text \"Touch the jelly\" hidden", Scene.Play ("dragByFinger", "keyup=Menu\ntype=x"));
		// Pause quits at once: the frame count stays at 2, so the ten waited frames never play.
		Scene.Play ("dragByFinger", "\npause\nwait=10");
		Assert.True (Application.quit);
		Assert.Equal (2, Time.frame);
	}
}

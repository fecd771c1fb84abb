/*
 * Plays the motion and level examples for set numbers of frames or scripted mouse moves, then
 * checks printed positions and rotations, children under a parent, mesh data, the loaded level and
 * the console log.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class MotionAndLevelTests
{
	[Fact]
	public void AutoRotateTurnsByRotationEachSecond ()
	{
		Assert.Contains ("Spinner: at (0.0, 0.0, 0.0) rot (0.0, 90.0, 0.0)", Scene.Play ("MC_AutoRotate", "wait=59"));
	}

	[Fact]
	public void EarthRollsBackAboutItsX ()
	{
		// The Earth turns back about x: 354 is six degrees short of a full turn.
		Assert.Contains ("Earth: at (0.0, 0.0, 0.0) rot (354.0, 0.0, 0.0)", Scene.Play ("earth_rolling", "wait=59"));
	}

	[Fact]
	public void MapSpinsInPlaceAndOrbitsTheBox ()
	{
		Assert.Contains ("Map: at (0.0, 5.0, 8.7) rot (341.5, 340.1, 95.1)", Scene.Play ("map3rolling", "wait=99"));
	}

	[Fact]
	public void StepsAreBornUnderCOnFirstFrameThenEvery31 ()
	{
		// The first step is born on the first frame, and a second appears only by the 31st waited
		// frame.
		Scene.Play ("RotateANDBorn", "wait=30");
		Assert.Single (GameObject.Find ("Stairs").transform.children);
		var o = Scene.Play ("RotateANDBorn", "wait=31");
		Assert.Equal (2, GameObject.Find ("Stairs").transform.children.Count);
		Assert.Contains ("Builder: at (2.0, 0.0, -2.2) rot (0.0, 48.0, 0.0)", o);
	}

	[Fact]
	public void VerticesAreLiftedBy10 ()
	{
		Scene.Play ("MoveVertice", "wait=3");
		var mesh = GameObject.Find ("Plane").GetComponent<MeshFilter> ().mesh;
		Assert.All (mesh.vertices, v => Assert.Equal (10, v.y));
		Assert.All (mesh.normals, n => Assert.Equal (1, n.magnitude, 3));
	}

	[Fact]
	public void LookAtOrbitsWithMouseXUntilTheBoundAndKeepsNearTheBoxHeight ()
	{
		// The mouse moves 20 pixels a frame. Going on to 80 holds the eye at 30 degrees, and
		// coming back from 60 to 40 takes it down to 20.
		var o = Scene.Play ("LOOKAT", "mouse=0,0\nmouse=20,0\nmouse=40,0\nmouse=60,0\nmouse=80,0");
		Assert.Contains ("Eye: at (-2.5, 0.4, -4.3) rot (0.0, 30.0, 0.0)", o);
		Assert.Contains ("Eye: at (-1.7, 0.4, -4.7) rot (0.0, 20.0, 0.0)", Scene.Play ("LOOKAT", "mouse=0,0\nmouse=20,0\nmouse=40,0\nmouse=60,0\nmouse=40,0"));
	}

	[Fact]
	public void CanvasIsKeptIntoLevel1 ()
	{
		var o = Scene.Play ("CanvasKeepLife", "\n\n");
		Assert.StartsWith ("level 1\nCanvas: ", o);
		Assert.Contains ("  Keeper: ", o);
		Assert.Contains ("\nReload: ", o);
	}

	[Fact]
	public void ClickReloadsOnlyOverTheTexture ()
	{
		// Only a Mouse0 press at the screen's centre, over the texture, reloads level 1. A press
		// elsewhere, or hovering alone, does not.
		Assert.DoesNotContain ("loaded", Scene.Log ("ONCLICK", "mouse=100,100 key=Mouse0\n"));
		Assert.DoesNotContain ("loaded", Scene.Log ("ONCLICK", "mouse=400,240\n"));
		Assert.Contains ("level 1 loaded", Scene.Log ("ONCLICK", "mouse=400,240 key=Mouse0\n"));
	}
}

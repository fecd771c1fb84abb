using System.Linq;
using UnityEngine;
using Xunit;

public class PhysicsTests
{
	static Vector3 At (string name) => GameObject.Find (name).transform.position;
	static string Lives () => GameObject.Find ("Lives").GetComponent<GUIText> ().text;

	[Fact]
	public void OilRespawnsAtTheLeftOnceOffScreen ()
	{
		Assert.DoesNotContain ("DON'T SEEM", Scene.Log ("AddOil", "wait=83"));
		Assert.True (At ("Oil").x > 1);
		Assert.Contains ("DON'T SEEM", Scene.Log ("AddOil", "wait=84"));
		Assert.Equal (-4.7f, At ("Oil").x);
		Assert.Equal (0, GameObject.Find ("Oil").GetComponent<Rigidbody2D> ().rotation);
	}

	[Fact]
	public void CubeOrbitsTheSinkingCylinderUntilItHitsAndAKeyRestartsIt ()
	{
		Assert.Contains ("haha", Scene.Log ("CubeRotateAround", "wait=30"));
		Assert.Equal (-1.55f, At ("Cylinder").y, 3);
		Assert.Equal (4, GameObject.Find ("Cube").transform.rotation.eulerAngles.y, 0);
		var fall = GameObject.Find ("Cube").rigidbody.velocity.y;
		Scene.Play ("CubeRotateAround", "wait=30\nkey=Space\n\n");
		Assert.Equal (4.4f, GameObject.Find ("Cube").transform.rotation.eulerAngles.y, 1);
		// Space adds 400 as a force over one 1/60-second frame, while gravity takes 9.81/60 on
		// each of two frames. So the y velocity grows by (400 - 19.62)/60, about 6.34.
		Assert.Equal (fall + (400 - 2 * 9.81f) / 60, GameObject.Find ("Cube").rigidbody.velocity.y, 3);
	}

	[Fact]
	public void HitsAboveFiveShortenTheLivesTurnRedThenEnd ()
	{
		// Each jump is a press, a release and 40 waited frames.
		const string jump = "key=Space\nkeyup=Space\nwait=40\n";
		Scene.Play ("INPUT", jump);
		Assert.Equal ("LIFE:II", Lives ());
		Assert.Single (GameObject.Find ("Ball").transform.children);
		// Lives go from II to I, and the ball turns red.
		Scene.Play ("INPUT", jump + jump);
		Assert.Equal ("LIFE:I", Lives ());
		Assert.Equal (Color.red, GameObject.Find ("Ball").renderer.material.color);
		Scene.Play ("INPUT", jump + jump + jump + jump);
		Assert.Equal ("END", Lives ());
		Assert.True (At ("Ball").z < 0);
	}

	[Fact]
	public void JumpNeedsTheKeyReleasedAndParticlesFollowTheBody ()
	{
		// Holding Space across two presses jumps only once, so only one life is lost.
		Scene.Play ("INPUT", "key=Space\nwait=50\nkey=Space\nwait=50");
		Assert.Equal ("LIFE:II", Lives ());
		Scene.Play ("INPUT", "key=Space\nwait=10");
		var body = GameObject.Find ("Ball").rigidbody;
		Assert.InRange (body.velocity.y, 10, 13);
		// The trail's gravity modifier is 0.2 and its start size 0.3 of the ball's upward speed.
		Assert.Equal (body.velocity.y * 0.2f, GameObject.Find ("Trail").particleSystem.gravityModifier, 3);
		Assert.Equal (body.velocity.y * 0.3f, GameObject.Find ("Trail").particleSystem.startSize, 3);
	}

	[Fact]
	public void ReleasingAGivesAnImpulseOf5 ()
	{
		Scene.Play ("TESTJUMP", "\nkeyup=A");
		Assert.Equal (5, GameObject.Find ("Jumper").rigidbody.velocity.y, 3);
	}

	[Fact]
	public void BallDestroysWhatItHitsAndTheCameraWidensWithDistance ()
	{
		Scene.Play ("randomMOVE", "wait=60");
		Assert.Null (GameObject.Find ("Wall"));
		// The field of view is 60 times the ball-to-camera distance, divided by 2.2.
		Assert.Equal (60 * Vector3.Distance (At ("Ball"), At ("Main Camera")) / 2.2f, Camera.main.fieldOfView, 2);
	}

	[Fact]
	public void DragFollowsThePointerUntilACollision ()
	{
		Scene.Play ("drag", "mouse=400,240\nkey=Mouse0\nmouse=450,300");
		Assert.Equal (new Vector3 (1.2f, 1.4f, 0).ToString (), At ("Ball").ToString ());
		// After hitting the crate, the ball no longer follows the pointer back to x 300. The crate
		// becomes a trigger and the ball carries one Fire(Clone).
		Scene.Play ("drag", "mouse=400,240\nkey=Mouse0\nmouse=500,240\n\nmouse=300,240");
		Assert.True (At ("Ball").x > 1.9f);
		Assert.True (GameObject.Find ("Crate").GetComponent<Collider> ().isTrigger);
		Assert.Equal ("Fire(Clone)", GameObject.Find ("Ball").transform.children.Single ().name);
	}

	[Fact]
	public void ClickPlacesMarkersOnAVertexFacingTheCentreAndDragSpins ()
	{
		// The drag of 20 pixels in x and 10 in y turns the globe to (5, 350, 0), half a degree per
		// pixel.
		Scene.Play ("dragRotate", "mouse=400,240\nkey=Mouse0\nmouse=420,250\nkeyup=Mouse0");
		var globe = GameObject.Find ("Globe").transform;
		Assert.Equal ("(5.0, 350.0, 0.0)", globe.rotation.eulerAngles.ToString ());
		Assert.Equal (new[] { "cube(Clone)", "pt(Clone)" }, globe.children.Select (c => c.name).OrderBy (n => n));
		var marker = globe.children[0];
		var vertices = globe.GetComponent<MeshFilter> ().mesh.vertices.Select (v => globe.TransformPoint (v));
		Assert.Contains (vertices, v => Vector3.Distance (v, marker.position) < 1e-4f);
		Assert.True (Vector3.Dot (marker.rotation * Vector3.forward, (globe.position - marker.position).normalized) > 0.999f);
	}
}

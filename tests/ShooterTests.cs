/*
 * Plays the shooting examples for set waits, then checks the log, which objects remain, and their
 * velocities, positions, names and materials.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class ShooterTests
{
	[Fact]
	public void NodeKicksAnotherBodyUpThenDiesOnCubeMain ()
	{
		// Besides the log lines, Node is gone and Rock has been kicked up to a y velocity of
		// exactly 10.
		var log = Scene.Log ("fly_to_target", "wait=150");
		Assert.Contains ("NUT HIT NUT", log);
		Assert.Contains ("KILLED", log);
		Assert.Null (GameObject.Find ("Node"));
		Assert.Equal (10, GameObject.Find ("Rock").rigidbody.velocity.y, 3);
	}

	[Fact]
	public void ShotsSpawnDeepAndFarApartInHeight ()
	{
		Scene.Play ("whichSHOOT", "wait=17");
		var shots = Player.All ().Where (g => g.name == "Node(Clone)").Select (g => g.transform.position).ToList ();
		Assert.Equal (2, shots.Count);
		// the first has flown for nine frames
		Assert.All (shots, p => Assert.InRange (p.z, 34.5f, 70));
		Assert.All (shots, p => Assert.InRange (p.x, -30, 30));
		Assert.InRange (shots[0].y, 0, 30);
		Assert.True (Mathf.Abs (shots[1].y - shots[0].y) >= 500);
	}

	[Fact]
	public void MissilesAreNamedByTimeAndTheFarLaneRetextured ()
	{
		// Twenty plays are run because the lane varies from play to play and both lanes must
		// appear. Each missile is named by elapsed time, 23 frames of deltaTime, and only the far
		// lane at z 20 gets the matcap texture.
		var lanes = Enumerable.Range (0, 20).Select (_ => {
			Scene.Play ("missleHome", "wait=23");
			var m = Player.All ().Single (g => g.name != "Launcher" && g.name != "Body");
			Assert.Equal (23 * Time.deltaTime, float.Parse (m.name));
			bool far = m.transform.position.z == 20;
			Assert.Equal (far, m.GetComponentsInChildren<Renderer> ()[0].material.ToString ().Contains ("_MatCap matcap"));
			return far;
		}).ToList ();
		Assert.Contains (true, lanes);
		Assert.Contains (false, lanes);
	}

	[Fact]
	public void LaterProjectilePushesTheEarlierAndABoxHitDestroys ()
	{
		// The later shot, 2.5, ends moving at (-3, 0, 0), and the earlier one, 1.5, falls faster
		// than 4. The box hit destroys 3.5.
		Assert.Contains ("1.5BOOM too", Scene.Log ("selfHIT", "wait=60"));
		Assert.True (GameObject.Find ("1.5").rigidbody.velocity.y < -4);
		Assert.Equal ("(-3.0, 0.0, 0.0)", GameObject.Find ("2.5").rigidbody.velocity.ToString ());
		Assert.Null (GameObject.Find ("3.5"));
	}

	[Fact]
	public void MeterShowsWholeMetresAndFollows ()
	{
		// The meter reads 3 m on the first frame and 1 m after 60 waited frames.
		Assert.Contains ("text \"3 m From Ground\"", Scene.Play ("meter", "\n"));
		Assert.Contains ("text \"1 m From Ground\"", Scene.Play ("meter", "wait=60"));
	}
}

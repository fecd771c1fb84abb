/*
 * Orbits the cylinder by 1.5 degrees per frame and spawns a step copy parented to c. The first
 * copy appears on the first frame, then one every 31 frames.
 */
using UnityEngine;

public class RotateANDBorn : MonoBehaviour {
	public Transform cyclinder;
	public GameObject c,step;
	GameObject g;
	float t=30;
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		transform.RotateAround (cyclinder.position, Vector3.up, 1.5f);
		t++;
		if (t > 30) {
				t = 0;

			g = Instantiate (step, transform.position, transform.rotation) as GameObject;
			g.transform.parent=c.transform;
		}
		
	}
}

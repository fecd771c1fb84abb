/*
 * Keeps this object within 0.4 units of the box's height and lets horizontal mouse motion orbit it
 * around the box. The sweep is limited by a running total of mouse movement between -6 and 6.
 */
using UnityEngine;

public class LOOKAT : MonoBehaviour
{
	private float diff, movetime;
	private float offset = 0.4f;
	public Transform box;

	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		diff = transform.position.y - box.position.y;
	
		if (diff <= -offset) {
			Vector3 k = new Vector3 (transform.position.x, box.position.y - offset, transform.position.z);
		
			transform.position = k;
		}
		if (diff >= offset) {
			Vector3 k = new Vector3 (transform.position.x, box.position.y + offset, transform.position.z);
		
			transform.position = k;
		}


	}
	
	void LateUpdate ()
	{
		// movetime sums the Mouse X input, and each direction is blocked once the total passes its
		// bound, so the orbit can't keep winding.
		if (Input.GetAxis ("Mouse X") < 0 && movetime > -6) {		
			transform.RotateAround (box.position, Vector3.up, Input.GetAxis ("Mouse X") * 5);
			movetime +=  Input.GetAxis ("Mouse X");
		}
		if (Input.GetAxis ("Mouse X") > 0 && movetime < 6) {		
			transform.RotateAround (box.position, Vector3.up, Input.GetAxis ("Mouse X") * 5);
			movetime +=  Input.GetAxis ("Mouse X");
		}

	}
}

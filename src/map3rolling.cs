using UnityEngine;

public class map3rolling : MonoBehaviour {

	public Transform box;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// The 0.9 and 0.3 degrees are applied per frame, so the spin speed depends on frame rate.
		transform.RotateAround(transform.localPosition,Vector3.forward,0.9f);
		transform.RotateAround(box.localPosition,Vector3.left,0.3f);

	
	}
}

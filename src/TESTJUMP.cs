using UnityEngine;

public class TESTJUMP : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(Input.GetKeyUp(KeyCode.A)){
			// Gravity is restored in the same frame, so this toggle does not affect the impulse.
			rigidbody.useGravity=false;
			rigidbody.AddForce(0,5,0,ForceMode.Impulse);
			rigidbody.useGravity=true;
		}
	
	}
}

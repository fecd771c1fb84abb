using UnityEngine;

public class SHOWGYRO : MonoBehaviour {

	Vector3 theaxis;
	float an;
	string s="start",a="start";
	// Use this for initialization
	void Start () {
	
		Input.gyro.enabled=true;

	}
	
	// Update is called once per frame
	void Update () {

		// Reads the axis that gyroscope publishes each frame.
		theaxis=gyroscope.np;
	
	}

	void OnGUI(){
	
	
	
	
	}
}

using UnityEngine;

public class gyroscope : MonoBehaviour {
	
	public static Vector3 np;
	public static Quaternion qt;
	public static float dot;
	
	// Use this for initialization
	void Start () {
		
		np=Vector3.zero;
		
		Input.gyro.enabled = true;
		Input.compass.enabled = true; 
		
	}
	
	// Update is called once per frame
	void Update () {
		
		// The angle output is overwritten on the next line; only the axis np is kept.
		Input.gyro.attitude.ToAngleAxis(out dot,out np);
		// dot becomes the cosine between the normalized Euler-angle vector and the rotation axis.
		dot=Vector3.Dot(Input.gyro.attitude.eulerAngles.normalized,np.normalized);
		
		// Every object running this except Cube01 follows the device attitude.
		if(gameObject.name!="Cube01"){
			transform.localRotation=Input.gyro.attitude;
		}
		
	}
	
	void OnMouseDown(){
		
	}
	
	void OnGUI(){
		
		// Only Cube02 draws the readouts, so they appear once.
		if(gameObject.name=="Cube02"){
			GUI.TextField(new Rect(10, 10, 280, 40),""+Input.acceleration+"----ACCEL",100);
			GUI.TextField(new Rect(10, 50, 280, 40),""+Input.gyro.gravity+"----GRAVI",100);
			GUI.TextField(new Rect(10, 90, 280, 40),""+dot+"----DOT",100);
		}

	}
}

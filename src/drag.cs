/*
 * Lets the mouse drag a physics body in the camera's view plane and toggles it with Space between
 * its start depth and 20 units further. When it falls below y of -6 at its start depth, it bounces
 * back up. A collision ends control: it marks the body dead, knocks it back, attaches a fire
 * effect and turns the struck collider into a trigger.
 */
using UnityEngine;

public class drag : MonoBehaviour
{
	public Camera cam;
	public GameObject fire;
	bool allow=false;
	float z;
	float diffx, diffy;
	Vector3 v;
	bool updown;
	private float startz;
	
	private float t=0;
	bool isdead=false;


	// Use this for initialization
	void Start ()
	{
		startz = transform.position.z;
		rigidbody.AddRelativeTorque (0, 50, 0);
		// The sum of the absolute z values of object and camera serves as the screen-point depth;
		// it is recomputed whenever the depth changes.
		z = Mathf.Abs (transform.position.z) + Mathf.Abs (cam.transform.position.z);
		Debug.Log (Mathf.Floor(transform.position.z));
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if (transform.position.y < -6) {
			if(Mathf.Floor(transform.position.z)==Mathf.Floor(startz)) {
						if (rigidbody.velocity.y < 7&&isdead==false) {
								allow = false;
								rigidbody.AddForce (0, 7, 0, ForceMode.Impulse);
								Debug.Log ("hello " + rigidbody.velocity.y);
						}
				}
		}
		
		
		if (allow) {
			
			v = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, z));
			transform.position = new Vector3 (v.x + diffx, v.y + diffy, v.z);
		}
		if(Input.GetKeyDown(KeyCode.Space)) {
			updown=!updown;
			t=0;
		}
		if(updown==true) {
			if(transform.position.z<startz+20) {
				t+=Time.deltaTime;
				// t grows each frame and is used as the Lerp factor, so the approach speeds up and
				// lands once t reaches 1.
				transform.position=Vector3.Lerp(transform.position,new Vector3(transform.position.x,transform.position.y,startz+20),t);
				z= Mathf.Abs(transform.position.z)+Mathf.Abs(cam.transform.position.z);
			}
		}
		if(updown==false) {
			if(Mathf.Floor(transform.position.z)!=Mathf.Floor(startz)) {
				t+=Time.deltaTime;
				transform.position=Vector3.Lerp(transform.position,new Vector3(transform.position.x,transform.position.y,startz),t);
				z= Mathf.Abs(transform.position.z)+Mathf.Abs(cam.transform.position.z);
			}
		}
		
		
	}

	void OnMouseDown ()
	{
		allow = true;
		
		v = cam.ScreenToWorldPoint (new Vector3 (Input.mousePosition.x, Input.mousePosition.y, z));
		// The offset between the grab point and the object keeps it from jumping to the cursor.
		diffx = transform.position.x - v.x;
		diffy = transform.position.y - v.y;
		rigidbody.velocity = Vector3.zero;
		
	}
	
	void OnMouseUp ()
	{
		allow = false;
	}

	void OnCollisionEnter (Collision collision)
	{
		allow = false;
			isdead=true;
		rigidbody.AddForce (0, -55, -330, ForceMode.Impulse);
	
		GameObject sp = Instantiate (fire, transform.position, transform.rotation)as GameObject;
		
		sp.transform.parent = transform;
		collision.collider.isTrigger=true;
	
	
	}






}

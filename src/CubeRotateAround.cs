/*
 * Lowers the cylinder by 0.05 units every frame while this object orbits it at rspeed degrees per
 * frame. Any key press restores the orbit speed and pushes the body upward, and a collision stops
 * the orbit until the next key press.
 */
using UnityEngine;

public class CubeRotateAround : MonoBehaviour
{
	public Transform cylinder;
	private float rspeed=0.4f;
	private Vector3 cv;


	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		cv = cylinder.position;
		cv.y -= 0.05f;
		cylinder.position = cv;
		transform.RotateAround (cylinder.position, Vector3.up, rspeed);

	
		if(Input.anyKeyDown) {
		
							rspeed = 0.4f;
							rigidbody.AddForce (Vector3.up * 400, ForceMode.Acceleration);
		}

	}

	void OnGUI ()
	{




	}



	void OnCollisionEnter (Collision obj)
	{
		Debug.Log ("haha");
		rspeed = 0;

	}
}

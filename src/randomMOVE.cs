/*
 * Keeps a body bouncing with random impulses, widens the main camera's view as it moves away, and
 * destroys whatever it hits.
 */
using UnityEngine;

public class randomMOVE : MonoBehaviour {

	// Use this for initialization
	void Start () {

		// Integer Random.Range excludes its max, so this gives 3 to 5.
		rigidbody.AddForceAtPosition(new Vector3(Random.Range(3,6),Random.Range(3,6),Random.Range(0,8)),transform.position,ForceMode.Impulse);
		rigidbody.AddForceAtPosition(new Vector3(Random.Range(0,10),Random.Range(3,10),Random.Range(0,8)),transform.position,ForceMode.Impulse);
	
	
	}
	
	// Update is called once per frame
	void Update () {
	
		if(rigidbody.velocity.magnitude<2){
			rigidbody.AddForceAtPosition(new Vector3(Random.Range(-3,3),Random.Range(-1,1),Random.Range(0,8)),transform.position,ForceMode.Impulse);
			rigidbody.AddForceAtPosition(new Vector3(Random.Range(-3,4),Random.Range(-1,2),Random.Range(0,8)),transform.position,ForceMode.Impulse);
		}

		float distance=Vector3.Distance(transform.position,Camera.main.transform.position);
		// At distance 2.2 the field of view is 60 degrees; at 4.4 it is 120.
		Camera.main.fieldOfView=60*distance/2.2f;
	}

	void OnCollisionEnter(Collision obj){
	
		// Bounces off along the first contact's normal before destroying the other object.
		rigidbody.AddForceAtPosition(obj.contacts[0].normal*10,transform.position,ForceMode.Impulse);
		rigidbody.AddForceAtPosition(new Vector3(Random.Range(3,9),Random.Range(-1,1),Random.Range(0,8)),transform.position,ForceMode.Impulse);
		Debug.Log(obj.contacts[0].normal);

		Destroy(obj.gameObject);
	}
}

/*
 * Turns once toward "Cube MAIN", then pushes itself forward every frame until it hits that cube or
 * leaves the bounds.
 */
using UnityEngine;

public class fly_to_target : MonoBehaviour {

	Transform cube;
	// Use this for initialization
	void Start () {
		cube = GameObject.Find("Cube MAIN").transform;
		// Uses its own height so the turn stays level.
		Vector3 temp = new Vector3(cube.position.x, transform.position.y, cube.position.z);
		transform.LookAt(temp);
	}
	
	// Update is called once per frame
	void Update () {

		// The product of two randoms lies in [0,35) and leans toward small values.
		rigidbody.AddRelativeForce(0,0,35*Random.value*Random.value,ForceMode.Acceleration);

		if(transform.position.z<-35 || transform.position.y<=-5){
			Destroy(gameObject);
		}
	}

	void OnCollisionEnter(Collision collision){


		if(collision.gameObject.name != "Cube MAIN"){
			collision.rigidbody.AddRelativeForce(0,10,0,ForceMode.Impulse);
			Debug.Log("NUT HIT NUT");
		}else{

			Destroy(gameObject);
			Debug.Log("KILLED");
		}
	


	}
}

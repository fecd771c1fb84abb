/*
 * Objects named by spawn time shove each other by age on contact; hitting anything without a
 * numeric name destroys this one.
 */
using UnityEngine;

public class selfHIT : MonoBehaviour {
	
	// Use this for initialization

	float number; 


	void Start () {
	
	
	}
	
	// Update is called once per frame
	void Update () {


		if(transform.position.y<-20){
		
			Destroy(gameObject);
		}

	}


		void OnCollisionEnter(Collision collision){



	
		if(float.TryParse(collision.gameObject.name,out number)){
				// Own name must parse too, or float.Parse throws; the newer object pushes the
				// older one.
				if(float.Parse(gameObject.name)>float.Parse(collision.gameObject.name)){
					collision.rigidbody.AddForce(800,0,0,ForceMode.Acceleration);
				}else{
					rigidbody.AddForce(-800,-300,0,ForceMode.Acceleration);
					Debug.Log(gameObject.name+"BOOM too");
				}
			}else{
		
				Destroy (gameObject);
			}

		

		}


}

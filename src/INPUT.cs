/*
 * Drives a jumping physics body with a particle trail and a text lives counter. Update ties the
 * particles' gravity and size to the body's vertical speed. Space starts a spinning jump that is
 * re-armed when the key is released. Collisions high above the ground spawn the fire effect and
 * strip one character from the counter until it reads END.
 */
using UnityEngine;

public class INPUT : MonoBehaviour
{
	private bool isok = true;
	public GameObject ps;
	public GUIText life;
	public Camera cam;
	public GameObject fire;
	// Use this for initialization
	void Start ()
	{
	}
	
	// Update is called once per frame
	void Update ()
	{
		ps.particleSystem.gravityModifier = rigidbody.velocity.y * 0.2f;
		ps.particleSystem.startSize = Mathf.Abs (rigidbody.velocity.y) * 0.3f;
	}

	void OnGUI ()
	{
		if (Input.GetKeyDown (KeyCode.Space) && isok) {
			if (rigidbody.velocity.y <= 6) {
				float v = 0;
				isok = false;
				// Falling adds upward force: at velocity.y of -4, v is 280, so the push is 1080.
				v = rigidbody.velocity.y * -70;


				rigidbody.AddForce (0, 800 + v, 0);
				rigidbody.AddTorque (0, 33000, 0, ForceMode.VelocityChange);		

			}
				 
		}

		if (Input.GetKeyUp (KeyCode.Space)) {
				
			
				// Jumps re-arm only while z is not negative.
				if (transform.position.z >= 0) {
							isok = true;
			}
		}
	}

	 void OnCollisionEnter (Collision collision)
	{

	
			if (transform.position.y >5) {
		
					GameObject sp = Instantiate (fire, collision.transform.position, transform.rotation)as GameObject;

					sp.transform.parent = transform;
		// Lengths 7 and 6 are the last two steps. At 7 the body turns red; at 6 its constraints
		// are freed and the text becomes END, whose length of 3 matches no branch, so the counter
		// stops changing.
		if (life.text.Length > 7) {
			rigidbody.AddForce (0, -70, 0, ForceMode.VelocityChange);
			life.text = life.text.Remove (life.text.Length - 1);
		} else if (life.text.Length == 7) {
			life.text = life.text.Remove (life.text.Length - 1);
			Debug.Log ("LAST ONE");
			renderer.material.color = Color.red;
			rigidbody.AddForce (0, -70, 0, ForceMode.VelocityChange);		
		} else if (life.text.Length == 6) {
			Debug.Log ("BLOOOM");

			rigidbody.constraints = RigidbodyConstraints.None;
			life.text = "END";
			rigidbody.AddForce (0, -10000, -8000);
						
		}
					Debug.Log (life.text);


		}
	}

}

/*
 * Pushes the body right once, then every 0.4 s alternates a random spin with a forward leap,
 * respawning it at the left edge when off-screen.
 */
using UnityEngine;
public class AddOil : MonoBehaviour {
	private bool spin=true;
	// Use this for initialization
	void Start () {
		gameObject.rigidbody2D.AddRelativeForce(Vector2.right*6f,ForceMode2D.Impulse);
		InvokeRepeating("turn",1f,0.4f);
	}
	
	// Update is called once per frame
	void Update () {
	}
	void turn(){
		if (!renderer.isVisible)
		{
			// Integer Random.Range excludes the maximum, so the height is -3 to 4.
			transform.position=new Vector2(-4.7f,Random.Range(-3,5));
			gameObject.rigidbody2D.rotation=0;
			Debug.Log("DON'T SEEM");
		}
		if (spin)
		{
			gameObject.rigidbody2D.AddTorque(Random.Range(-360,360),ForceMode2D.Force);
			gameObject.rigidbody2D.velocity=Vector2.zero;
		}
		else
		{
			gameObject.rigidbody2D.AddRelativeForce(Vector2.right*Random.Range(3,10),ForceMode2D.Impulse);
		}
		spin=!spin;
	}
}

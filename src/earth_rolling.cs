/*
 * Turns this object by -0.1 degrees about its local x axis each frame.
 */
using UnityEngine;

public class earth_rolling : MonoBehaviour
{
	
	// Use this for initialization
	void Start ()
	{
	
	}
	
	// Update is called once per frame
	void Update ()
	{
		transform.Rotate (-0.1f, 0, 0);
	}
}

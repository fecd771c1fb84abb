/*
 * Keeps the whole root object alive across scene loads, then starts scene index 1.
 */
using UnityEngine;

public class CanvasKeepLife : MonoBehaviour {

	// Use this for initialization
	void Awake ()
	{
		DontDestroyOnLoad (transform.root.gameObject);

	}
	void Start ()
	{
	
		Application.LoadLevel (1);

	}
	// Update is called once per frame
	void Update ()
	{
	
	}
}

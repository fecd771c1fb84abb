using UnityEngine;

public class meter : MonoBehaviour {

	Transform cube;
	Transform floor;

	// Use this for initialization
	void Start () {

		cube = GameObject.Find("Cube MAIN").transform;

		floor = GameObject.Find("FLOOR").transform;
	}
	
	// Update is called once per frame
	void Update () {

		// Straight-line distance between the two transform origins, floored to whole metres; 3.7
		// shows as "3 m From Ground".
		guiText.text = Mathf.Floor(Vector3.Distance(cube.transform.position,floor.transform.position)) .ToString() + " m From Ground";

	
	}
}

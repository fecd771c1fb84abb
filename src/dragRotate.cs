/*
 * Dragging the mouse spins this object about world axes. Each click places a pt marker and a cube
 * at a random mesh vertex, both facing the object's centre and parented to it.
 */
using UnityEngine;

public class dragRotate : MonoBehaviour {

	Mesh m;
	public GameObject cube,pt;
	Vector3[] va;
	// Use this for initialization
	void Start () {
		m=GetComponent<MeshFilter>().mesh;
		va=m.vertices;
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnMouseDown(){		
		// Integer Random.Range excludes its upper bound, so any index 0 to Length-1 is picked.
		Vector3 v=transform.TransformPoint(va[Random.Range(0,va.Length)]);
		GameObject point=Instantiate(pt,v,Quaternion.LookRotation(transform.position-v))as GameObject;
		GameObject box=Instantiate(cube,v,Quaternion.LookRotation(transform.position-v))as GameObject;
		box.transform.parent=transform;
		point.transform.parent=transform;
	}
	void OnMouseDrag(){
		transform.Rotate(new Vector3(Input.GetAxis("Mouse Y")*5,Input.GetAxis("Mouse X")*-5,0f),Space.World);
	}
}

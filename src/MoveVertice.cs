/*
 * Lifts every vertex of this object's mesh by 10 units once at start and recomputes its normals.
 */
using UnityEngine;
public class MoveVertice : MonoBehaviour
{
	Mesh m;
	Vector3[] va;

	// Use this for initialization
	void Start ()
	{
		m = GetComponent<MeshFilter> ().mesh;
		va=m.vertices;
		for (int i = 0; i<va.Length; i++) {
			va[i].y+=10.0f;
				}
	


		m.vertices = va;

		m.RecalculateNormals ();
	}
	
	// Update is called once per frame
	void Update ()
	{
	}
}

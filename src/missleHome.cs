/*
 * Every 0.4 seconds spawns a copy of node at a random x, with a downward push and a spin, and
 * names it by spawn time.
 */
using UnityEngine;

public class missleHome : MonoBehaviour {

	float f;

	public GameObject node;

	public Texture thepic;

	GameObject missle;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		f+=Time.deltaTime;

		if(f>=0.4){
		
		
			f=0;

			// With Random.value above 0.6, about 40% of spawns, x lies in [-10,10) at the
			// spawner's z; the rest sit 20 further in z, get thepic and a harder push.
			if(Random.value>0.6f){
				missle=Instantiate(node,new Vector3(Random.value*20-10,transform.position.y,transform.position.z),node.transform.rotation) as GameObject;
				missle.rigidbody.AddRelativeForce(0,-Random.value*1000-300,0,ForceMode.Acceleration);
			}else{
				missle=Instantiate(node,new Vector3(Random.value*10-5,transform.position.y,transform.position.z+20),node.transform.rotation) as GameObject;
		
				Renderer[] rr=missle.GetComponentsInChildren<Renderer>();

				rr[0].material.SetTexture("_MatCap", thepic);

				missle.rigidbody.AddRelativeForce(0,-Random.value*1800-1000,0,ForceMode.Acceleration);
			}

			missle.rigidbody.AddRelativeTorque(0,130,0);
		
			// The numeric name lets selfHIT compare which of two spawns is newer.
			missle.name=""+Time.time;
		}

	
	}

}

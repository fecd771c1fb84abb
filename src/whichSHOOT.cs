/*
 * Every 0.15 seconds spawns node at a random sideways offset and a height near cube, kept far from
 * the previous spawn's height.
 */
using UnityEngine;

public class whichSHOOT : MonoBehaviour {

	public Transform cube;
	public GameObject node;

	float count;
	float oldy=0;
	float newy;
	float distance=35;
	// Use this for initialization
	void Start () {
	
		newy=cube.transform.position.y+Random.value*30;
	}
	
	// Update is called once per frame
	void Update () {
		count+=Time.deltaTime;

		if(count>0.15){

			count=0;

			Vector3 dir=Random.onUnitSphere;

			newy=cube.transform.position.y+Random.value*30;



			// With oldy 10, a newy of 25 becomes 575; a next height of 12 then differs by 563 and
			// is kept.
			if((oldy!=0) && (Mathf.Abs(oldy-newy)<500)){
			
				if(newy>oldy){
					newy=newy+550;
				}else{
					newy=newy-550;
				}
			
			}

			Vector3 vs=new Vector3(dir.x*30,newy,(Mathf.Abs(dir.z)+1)*distance);
			oldy=newy;
			Instantiate(node,vs,node.transform.rotation);
		}
	}
}

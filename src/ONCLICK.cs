/*
 * Reloads the current scene while the left button is held over this GUI texture.
 */
using UnityEngine;

public class ONCLICK : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	void OnGUI() {
		if(Input.GetMouseButton(0)&&guiTexture.HitTest(Input.mousePosition) ) {
			Application.LoadLevel(Application.loadedLevel);
		}
		
	}
}

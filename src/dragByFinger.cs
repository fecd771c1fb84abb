/*
 * Deforms a shared jelly mesh named default with two pusher objects, Cube and Cube2, each running
 * this script. Each pusher displaces the vertices within radius s of itself in setsize, and in
 * Update shears them by its own movement. The instance named Cube merges both vertex sets by
 * per-component maximum and uploads the result. Touch input picks the pusher: one finger drags it,
 * two fingers place and resize it, and three fingers scroll the texture. Cube also loads the
 * picture from the launching intent, a typed link or a built-in sample.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class dragByFinger : MonoBehaviour
{
	public Text textbox;
	public string stringToEdit;
	private string url;
	
	bool iswidth = true;
	public GameObject round;
	bool showtext;
	Vector2 touchdiff;
	Vector3 v, v2;
	/// <summary>
	/// Working vertex array in plane-local space, which Cube merges with Cube2's and writes to the
	/// mesh.
	/// </summary>
	Vector3[] va;
	Vector3 oldv, newv, diff, oldtran;
	/// <summary>
	/// Per-vertex shear weight set by setsize; it is zero outside radius s.
	/// </summary>
	float[] dis;
	/// <summary>
	/// Deformation radius in world units, also used as this object's uniform scale.
	/// </summary>
	public float s;
	/// <summary>
	/// Undeformed vertices captured at start; setsize always restarts from them.
	/// </summary>
	Vector3[] oldva;
	Mesh m;
	float test;
	GameObject hero, plane;
	bool isdown;
	
	/// <summary>
	/// Loads the url after the yield, sets the texture to repeat, and fits it by aspect ratio. A
	/// 1600 by 800 image gives xcut 0.5, so half its width shows. An 800 by 1600 image gives scale
	/// 2 and an x offset of -0.5/3.
	/// </summary>
	IEnumerator StartURL ()
	{
		
		WWW www = new WWW (url);
		yield return www;
		
		// Each read of www.texture decodes a new copy, so it is read once.
		Texture2D texture = www.texture;
		texture.wrapMode = TextureWrapMode.Repeat;
		plane.renderer.material.mainTexture = texture;
		if (texture.height < texture.width) {
			iswidth = true;
			
			float xcut = (float)texture.height / texture.width;
			
			plane.renderer.material.SetTextureScale ("_MainTex", new Vector2 (xcut, 1));
			plane.renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0, 0));
			Debug.Log ("width pic" + xcut);
		} else {
			iswidth = false;
			float ycut = (float)texture.width / texture.height;
			float xcut = (float)texture.height / texture.width;
			plane.renderer.material.SetTextureScale ("_MainTex", new Vector2 (xcut, 1));
			plane.renderer.material.SetTextureOffset ("_MainTex", new Vector2 (-ycut / 3, 0));				
			Debug.Log ("height pic" + ycut);
		}

	}

	/// <summary>
	/// Rebuilds va from oldva and shifts y for each vertex within distance s by
	/// -(sin(55+d)+0.5)*s/50, with d normalised to 0..1 and sin in radians. With s at 70, sin(55)
	/// is about -1 at the centre, so y rises by about 0.7; at the edge the shift is near zero. It
	/// then scales the ring to s/3 and this object to s.
	/// </summary>
	public void setsize ()
	{
		va = (Vector3[])oldva.Clone ();
		for (int i = 0; i < va.Length; i++) {
			float distance = Vector3.Distance (plane.transform.TransformPoint (va [i]), transform.position);
			if (distance <= s) {
						distance = distance / s;
						va [i].y = va [i].y - (Mathf.Sin (55 + distance) + 0.5f) * (s / 50);
						dis [i] = (Mathf.Sin (55 + distance) + 0.5f) * (s / 100);
			} else {
						dis [i] = 0;
			}
		}



		Vector3 g = round.transform.localScale;
		g.x = s / 3;
		g.z = s / 3;
		round.transform.localScale = g;
		g = transform.localScale;
		g.x = s;
		g.y = s;
		g.z = s;
		transform.localScale = g;

	}

	/// <summary>
	/// Order matters here: the mesh and oldva must exist before setsize runs, and only Cube reads
	/// the launching intent.
	/// </summary>
	void Start ()
	{
		Debug.Log (Screen.dpi);
		hero = GameObject.Find ("Cube1");
		stringToEdit = string.Empty;
		touchdiff = new Vector2 ();
		round.renderer.enabled = false;
		s = 70;
		oldv = transform.position;

		oldtran = transform.position;
		plane = GameObject.Find ("default");
		m = plane.GetComponent<MeshFilter> ().mesh;
		// Marks the mesh for frequent vertex updates, which Cube performs every frame.
		m.MarkDynamic ();
		va = m.vertices;
		oldva = (Vector3[])m.vertices.Clone ();
		dis = new float[va.Length];
		test = 0;
		setsize ();
		if (name == "Cube") {
						getintent ();
		}
		
	}



	void Update ()
	{
		diff.z = 0;
		diff.y = 0;
		// This frame's movement since oldv drives a shear: vertex x follows z motion and vertex z
		// follows y motion, each at one tenth of the move, weighted by sin of dis.
		diff = transform.position - oldv;
		oldv = transform.position;			
		for (int i = 0; i < va.Length; i++) {							
			va [i].x += diff.z / 10 * Mathf.Sin (dis [i]);	
								
			va [i].z += diff.y / 10 * Mathf.Sin (dis [i]);					
		}
				
		// Only Cube writes the mesh. It takes per-component maxima with Cube2's va, gives the
		// merged array itself back to Cube2 and uploads it, so both pushers share one deformation.
		// A Cube2 object must exist.
		if (name == "Cube") {



						Vector3[] va2 = (Vector3[])GameObject.Find ("Cube2").GetComponent<dragByFinger> ().va.Clone ();			
						for (int i = 0; i < va.Length; i++){
								va[i].x=Mathf.Max(va[i].x,va2[i].x);
								va[i].y=Mathf.Max(va[i].y,va2[i].y);
								va[i].z=Mathf.Max(va[i].z,va2[i].z);
						}
						
						GameObject.Find ("Cube2").GetComponent<dragByFinger> ().va = va;
					
						m.vertices = va;
						m.RecalculateNormals ();	
				}


	
	
	
		// When the second finger lands, a positive diffx means finger 0 is right of finger 1,
		// which picks Cube; otherwise Cube2 is picked.
		if (Input.touchCount == 2) {
			if(Input.GetTouch(1).phase==TouchPhase.Began) {
			
							float diffx=Input.GetTouch (0).position.x - Input.GetTouch (1).position.x;

					
								if(diffx>0) {
									hero=GameObject.Find("Cube");
								}
								else {
									hero=	GameObject.Find("Cube2");
								}

					}
						

			if (name == hero.name) {
					
					round.renderer.enabled = true;
					Vector3 center = Vector3.Lerp (Input.GetTouch (0).position, Input.GetTouch (1).position, 0.5f);
						
	
					// Moves the parent to the midpoint of the two touches, 425 units from the
					// camera.
					transform.parent.position = Camera.main.ScreenToWorldPoint (new Vector3 (center.x, center.y, 425));
						

					oldv = transform.position;
					// Finger spread sets the radius, scaled by screen density: at 480 dpi the
					// divisor is 12, so touches 600 pixels apart give s of 50.
					s = Vector2.Distance (Input.GetTouch (0).position, Input.GetTouch (1).position) / (6*Screen.dpi/240);
					
					
				

						if (Input.GetTouch(0).phase == TouchPhase.Ended || Input.GetTouch (1).phase == TouchPhase.Ended) {
								round.renderer.enabled = false;
						}
			}				
					// Every two-finger frame, both instances reapply their displacement from their
					// current s.
					setsize ();

						
		}


		// With three fingers, Cube accumulates the third finger's horizontal motion as the texture
		// x offset; 100 pixels of motion shifts it by -1.
		if (Input.touchCount == 3) {
			
			round.renderer.enabled = false;
			if (name == "Cube") {

						touchdiff.y = 0;
						touchdiff.x -= Input.GetTouch (2).deltaPosition.x * 0.01f;
						plane.renderer.material.SetTextureOffset ("_MainTex", touchdiff);
			}
		}

		// When one finger lands, the pusher nearer the touch point at depth 425 is chosen. The
		// finger's vertical motion then moves it in y and horizontal motion moves it in z, with x
		// held.
		if (Input.touchCount == 1) {
						
						if (Input.GetTouch (0).phase == TouchPhase.Began) {
						
										float k1, k2;
										Vector3 vv = Camera.main.ScreenToWorldPoint (new Vector3 (Input.GetTouch (0).position.x, Input.GetTouch (0).position.y, 425));
										k1 = Vector3.Distance (vv, GameObject.Find ("Cube").transform.position);
										k2 = Vector3.Distance (vv, GameObject.Find ("Cube2").transform.position);
										if (k1 > k2) {
												hero = GameObject.Find ("Cube2");
										} else {
												hero = GameObject.Find ("Cube");
										}
								}
			
						if (name == hero.name) {	
								v = transform.position;
				
								v.y += Input.touches [0].deltaPosition.y;
				
								v.z += Input.touches [0].deltaPosition.x;

								v.x = transform.position.x;	
								transform.position = v;
						
			
						}
			
				}

		// The Menu key toggles the link field, and if the field holds a new address that is not a
		// content URI, starts loading it.
		if (name == "Cube") {
			if (Input.GetKeyUp (KeyCode.Menu)) {
				showtext = !showtext;

				if (stringToEdit.Length != 0 && url != stringToEdit && !stringToEdit.Contains ("content://")) {
					
					url = stringToEdit;
							
							
					StartCoroutine ("StartURL");
				}
			}
				}	

	}



	/// <summary>
	/// While showtext is set, draws a link field of up to 200 characters and resets the texture
	/// scroll; the hint textbox is shown only while the field is empty.
	/// </summary>
	void OnGUI ()
	{
		if (name == "Cube") {
						if (showtext == true) {
								touchdiff.x = touchdiff.y = 0;
								stringToEdit = GUI.TextField (new Rect (5, 5, 170, 30), stringToEdit, 200);
						}
						if (stringToEdit != string.Empty) {
				
								textbox.enabled = false;

						} else {

								textbox.enabled = true;
						}
				}
	}
	
	void OnApplicationFocus (bool focus)
	{
	}
	void OnApplicationPause (bool pauseStatus)
	{
		// A pause quits the app; the engine also calls this with false as the object starts.
		if (pauseStatus)
			Application.Quit ();
	}
	
	
	/// <summary>
	/// Reads the launching intent: shared text becomes the link, and a shared image stream's URI
	/// string becomes the path. Paths that are not content URIs load through StartURL. Content URIs
	/// are read as bytes by a Java helper and decoded into a texture fitted the same way. If there
	/// is no intent, or it has no type as from the home screen, the method returns before the three
	/// buttons are hidden.
	/// </summary>
	void getintent ()
	{
		stringToEdit = string.Empty;
		AndroidJavaObject activity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");
		AndroidJavaClass intentClass = new AndroidJavaClass ("android.content.Intent");
		AndroidJavaObject intentObject = activity.Call<AndroidJavaObject> ("getIntent");
		AndroidJavaObject streamObject = null ;

		if (intentObject == null) {
						return;
				}




		string type = intentObject.Call<string> ("getType");
		if (type == null) {
			return;
		}
		string path = string.Empty ;

		if (type.Contains ("text")) {
				
						string EXTRA_TEXT = intentClass.GetStatic<string> ("EXTRA_TEXT");


						string sharedTxt = intentObject.Call<string> ("getStringExtra", new object[]{EXTRA_TEXT});
				
						path = sharedTxt;
						stringToEdit = path;
		}
		if (type.Contains ("image")) {
						
						string EXTRA_STREAM = intentClass.GetStatic<string> ("EXTRA_STREAM");


						streamObject = intentObject.Call<AndroidJavaObject> ("getParcelableExtra", new object[]{EXTRA_STREAM});

						path = streamObject.Call<string> ("toString");
						stringToEdit = path;
		}




		if (!string.IsNullOrEmpty (path) && !path.Contains ("content://")) {		
						url = path;
					StartCoroutine ("StartURL");
				}
		if(path != null && path.Contains("content://")) {
			AndroidJavaClass BitmapgetterClass=new AndroidJavaClass("com.cyvelix.nam.Bitmapgetter");
			byte[] bp= BitmapgetterClass.CallStatic<byte[]>("getbitmapbyte",new object[]{activity,streamObject});
			// LoadImage replaces the 2 by 2 placeholder size with the decoded image's size.
			Texture2D texture=new Texture2D(2,2);
			texture.LoadImage(bp);
			plane.renderer.material.mainTexture=texture;
			if (texture.height < texture.width) {
				iswidth = true;
				
				float xcut = (float)texture.height / texture.width;
				
				plane.renderer.material.SetTextureScale ("_MainTex", new Vector2 (xcut, 1));
				plane.renderer.material.SetTextureOffset ("_MainTex", new Vector2 (0, 0));
				
			} else {
				iswidth = false;
				float ycut = (float)texture.width / texture.height;
				float xcut = (float)texture.height / texture.width;
				plane.renderer.material.SetTextureScale ("_MainTex", new Vector2 (xcut, 1));
				plane.renderer.material.SetTextureOffset ("_MainTex", new Vector2 (-ycut / 3, 0));				

			}
		}
		GameObject.Find ("Button1").SetActive (false);
		GameObject.Find ("Button2").SetActive (false);
		GameObject.Find ("Button3").SetActive (false);
		}


	/// <summary>
	/// Button handler: when the field is open and holds a new, non-empty link, it loads the link;
	/// either way it then toggles the field.
	/// </summary>
	public void bp ()
	{
		if (showtext && url != stringToEdit&&stringToEdit!=string.Empty) {
			
						url = stringToEdit;
						StartCoroutine ("StartURL");

				}

				showtext = !showtext;



	}
	
	/// <summary>
	/// Loads a sample only while no link is typed. It clears the hint, sets both pushers' radius to
	/// 30 and reapplies their displacement, then loads the jelly texture for jp, cn or en from
	/// Resources.
	/// </summary>
	public void usage (string lan)
	{
		if(stringToEdit==string.Empty) {
				textbox.text = string.Empty;
				s = 30;
			GameObject.Find( "Cube2").GetComponent<dragByFinger> ().s = 30;
			setsize ();
			GameObject.Find ("Cube2").GetComponent<dragByFinger> ().setsize ();
				if (lan == "jp") {
						plane.renderer.material.mainTexture = Resources.Load ("jelly-JP")as Texture;
						Debug.Log ("JP-LOAD");
	
				}
				if (lan == "cn") {
						plane.renderer.material.mainTexture = Resources.Load ("jelly-CN")as Texture;
						Debug.Log ("CN-LOAD");

				}
				if (lan == "en") {
						plane.renderer.material.mainTexture = Resources.Load ("jelly-EN")as Texture;
						Debug.Log ("EN-LOAD");

				}

		}
		

	}
}

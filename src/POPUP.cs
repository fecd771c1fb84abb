/*
 * Fills a status panel when the scene starts with the date and weekday, the hour with zero-padded
 * minutes, the battery percentage, and a Wi-Fi indicator whose visibility follows the plugin.
 * Battery and Wi-Fi values come from a Java helper object called with the current Unity activity.
 * OnApplicationPause refreshes the same values and relies on the objects created in Start. Each
 * first touch that ends constructs a Java HELLO object with the activity.
 */
using UnityEngine;
using UnityEngine.UI;

public class POPUP : MonoBehaviour
{
		
	public GameObject text;
	public GameObject text2;
	public GameObject text3;
	public GameObject text4;
	public GameObject unlockicon;
	private Text t2;
	private Text t3;
	private Text t4;
	private AndroidJavaObject hello;
	private bool iswifi;
	private AndroidJavaObject activity;
	private AndroidJavaObject wifi;
	private string title = "haha";
	private string msg = "WAHOHOHOHO";
	private string flag = string.Empty;


	// Use this for initialization
	void Awake ()
	{
	    
	}
	
	void Start ()
	{
		unlockicon.SetActive (false);
		t2 = text2.GetComponent<Text> ();
		t3 = text3.GetComponent<Text> ();
		t4 = text4.GetComponent<Text> ();
				
		t3.text = System.DateTime.Now.Year.ToString () + "-" + System.DateTime.Now.Month.ToString () + "-" + System.DateTime.Now.Day.ToString () + "\n" + System.DateTime.Now.DayOfWeek.ToString ();
		
		
		string minute = System.DateTime.Now.TimeOfDay.Minutes.ToString ();
		// Minutes are padded to two digits, so 5 becomes 05; hours are not padded.
		t4.text = System.DateTime.Now.TimeOfDay.Hours.ToString () + ":" + (minute.Length == 1 ? "0" + minute : minute);
		activity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");		
		
		wifi = new AndroidJavaObject ("com.example.BrinefenService.theWIFI");		
		float battery = wifi.Call<float> ("batterylife", new object[]{activity});	
		
		// The plugin value is treated as a fraction, so 0.87 shows as 87%.
		battery *= 100;
		t2.text = battery.ToString () + "%";
		iswifi = wifi.Call<bool> ("getWIFI", new object[]{activity});		
		// The Wi-Fi text object is shown only when the plugin reports Wi-Fi.
		text.SetActive (iswifi);
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		if (Input.touchCount > 0) {
						
						if (Input.GetTouch (0).phase == TouchPhase.Ended) {
			
								activity = new AndroidJavaClass ("com.unity3d.player.UnityPlayer").GetStatic<AndroidJavaObject> ("currentActivity");
						
								hello = new AndroidJavaObject ("com.example.BrinefenService.HELLO", activity);
						}
		}
		
	}
	
	void OnApplicationPause (bool pauseStatus)
	{
		// Runs on both pause and resume, and once before Start, when there is nothing yet to refresh.
		if (wifi == null)
			return;
		t3.text = System.DateTime.Now.Year.ToString () + "-" + System.DateTime.Now.Month.ToString () + "-" + System.DateTime.Now.Day.ToString () + "\n" + System.DateTime.Now.DayOfWeek.ToString ();
		
		string minute = System.DateTime.Now.TimeOfDay.Minutes.ToString ();
		t4.text = System.DateTime.Now.TimeOfDay.Hours.ToString () + ":" + (minute.Length == 1 ? "0" + minute : minute);
		float battery = wifi.Call<float> ("batterylife", new object[]{activity});	
		
		battery *= 100;
		t2.text = battery.ToString () + "%";
		iswifi = wifi.Call<bool> ("getWIFI", new object[]{activity});		
		text.SetActive (iswifi);
		
	}
}

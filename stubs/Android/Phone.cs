// Stand-in for the phone's Java side that the scripts reach by class name through
// AndroidJavaObject: the player's activity, which holds the phone's state, and the app's helpers.
namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static android.app.Activity currentActivity = new ();
	}
}

namespace android.app
{
	// the example sets the battery level (of 100) and Wi-Fi from its input words
	public class Activity
	{
		public int level = 100, scale = 100;
		public bool wifi;
	}
}

namespace com.example.BrinefenService
{
	public class theWIFI
	{
		public float batterylife (android.app.Activity activity) => (float)activity.level / activity.scale;
		public bool getWIFI (android.app.Activity activity) => activity.wifi;
	}

	// its message on the phone is a line on the console here
	public class HELLO
	{
		public HELLO (android.app.Activity activity) { System.Console.WriteLine ("HELLO"); }
	}
}

// Stand-in for the phone's Java side that the scripts reach by class name through
// AndroidJavaObject: the player's activity, which holds the phone's state, its launching intent,
// and the app's helpers.
using System.Collections.Generic;

namespace com.unity3d.player
{
	public class UnityPlayer
	{
		public static android.app.Activity currentActivity = new ();
	}
}

namespace android.app
{
	// the example sets the battery level (of 100), Wi-Fi and the launching intent from its input words
	public class Activity
	{
		public int level = 100, scale = 100;
		public bool wifi;
		// a launch from the home screen: an intent with no type
		public android.content.Intent intent = new (null);
		public android.content.Intent getIntent () => intent;
	}
}

namespace android.content
{
	public class Intent
	{
		public const string EXTRA_TEXT = "android.intent.extra.TEXT", EXTRA_STREAM = "android.intent.extra.STREAM";
		string type;
		Dictionary<string, object> extras = new ();
		public Intent (string type) { this.type = type; }
		public void putExtra (string name, object value) => extras[name] = value;
		public string getType () => type;
		public string getStringExtra (string name) => extras.GetValueOrDefault (name) as string;
		public object getParcelableExtra (string name) => extras.GetValueOrDefault (name);
	}
}

namespace android.net
{
	public class Uri
	{
		string uri;
		public static Uri parse (string uri) => new Uri { uri = uri };
		public string toString () => uri;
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

namespace com.cyvelix.nam
{
	public class Bitmapgetter
	{
		// the bytes of the stream a content URI names: content://AUTHORITY/PATH is the file PATH here
		public static byte[] getbitmapbyte (android.app.Activity activity, android.net.Uri uri) => System.IO.File.ReadAllBytes (new System.Uri (uri.toString ()).LocalPath);
	}
}

// Stand-in for the engine's Android bridge: it creates and calls the class of the same full name
// in stubs/Android by reflection, as the engine does with the phone's Java classes.
using System;
using System.Linq;

namespace UnityEngine
{
	public class AndroidJavaObject
	{
		object o;
		Type type;

		public AndroidJavaObject (string className, params object[] args)
		{
			type = Type.GetType (className, true);
			o = args == null ? null : Activator.CreateInstance (type, Plain (args));
		}

		AndroidJavaObject (object o) { this.o = o; type = o.GetType (); }

		public T Call<T> (string methodName, params object[] args) => Wrap<T> (type.GetMethod (methodName).Invoke (o, Plain (args)));
		public T CallStatic<T> (string methodName, params object[] args) => Call<T> (methodName, args);
		public T GetStatic<T> (string fieldName) => Wrap<T> (type.GetField (fieldName).GetValue (null));

		static object[] Plain (object[] args) => args.Select (a => a is AndroidJavaObject j ? j.o : a).ToArray ();
		// a Java null stays null
		static T Wrap<T> (object r) => r == null ? default : typeof (T) == typeof (AndroidJavaObject) ? (T)(object)new AndroidJavaObject (r) : (T)r;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className, null) {}
	}
}

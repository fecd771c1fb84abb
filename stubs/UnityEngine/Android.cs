// Stand-in for the engine's Android bridge, which reaches the phone's Java classes by name.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public AndroidJavaObject (string className, params object[] args) {}
		public T Call<T> (string methodName, params object[] args) => default;
		public T CallStatic<T> (string methodName, params object[] args) => default;
		public T GetStatic<T> (string fieldName) => default;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (className) {}
	}
}

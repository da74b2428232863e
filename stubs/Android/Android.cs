// Stand-in for Unity's Android Java bindings (AndroidJavaObject, AndroidJavaClass). Plain: there is
// no Java side; calls do nothing and return default, except that a static AndroidJavaObject field
// (the current activity) answers with an inert object, as on a device.
namespace UnityEngine
{
	public class AndroidJavaObject
	{
		public readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void Call(string methodName, params object[] args) { }
		public T GetStatic<T>(string fieldName)
		{
			if (typeof(T) == typeof(AndroidJavaObject)) return (T)(object)new AndroidJavaObject(className + "." + fieldName);
			return default(T);
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

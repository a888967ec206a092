// Plain stand-in for Unity's Android bridge: no Java runs here; Call prints the class and method
// that it would call on the device.
using System;

namespace UnityEngine {
	public class AndroidJavaObject {
		readonly string className;
		public AndroidJavaObject (string className) { this.className = className; }
		public void Call (string method) => Console.WriteLine("AndroidJavaObject.Call " + className + "." + method);
		public T CallStatic<T> (string method) where T : AndroidJavaObject => (T)new AndroidJavaObject(className);
	}

	public class AndroidJavaClass : AndroidJavaObject {
		public AndroidJavaClass (string className) : base(className) { }
	}
}

// Stand-in for Unity's Android bridge (the phone): each call prints one line with its class, method
// and arguments; a call that returns an object returns a stand-in object; runOnUiThread runs its
// runnable at once.
using System;
using System.Linq;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		private readonly string className;

		public AndroidJavaObject(string className, params object[] args)
		{
			this.className = className;
		}

		private void Print(string method, object[] args)
		{
			Console.WriteLine("Android: " + className + "." + method + "(" + string.Join(", ", args.Select(a => a is AndroidJavaObject ? ((AndroidJavaObject)a).className : a)) + ")");
		}

		public void Call(string methodName, params object[] args)
		{
			Print(methodName, args);
			if (methodName == "runOnUiThread") ((AndroidJavaRunnable)args[0])();
		}

		public T Call<T>(string methodName, params object[] args)
		{
			Print(methodName, args);
			return Result<T>(methodName);
		}

		public T CallStatic<T>(string methodName, params object[] args)
		{
			Print(methodName, args);
			return Result<T>(methodName);
		}

		public T GetStatic<T>(string fieldName)
		{
			Print(fieldName, new object[0]);
			return Result<T>(fieldName);
		}

		private T Result<T>(string member)
		{
			return typeof(T) == typeof(AndroidJavaObject) ? (T)(object)new AndroidJavaObject(className + "." + member) : default(T);
		}

		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

// Stand-in for Unity's bridge to Android's Java side: each call on a Java class or object prints
// what was asked and does nothing else; runOnUiThread runs the code it is handed at once.
using System;

namespace UnityEngine
{
	public delegate void AndroidJavaRunnable();

	public class AndroidJavaObject : IDisposable
	{
		protected readonly string className;

		public AndroidJavaObject(string className)
		{
			this.className = className;
		}

		public void Call(string methodName, params object[] args)
		{
			if (methodName == "runOnUiThread" && args.Length == 1 && args[0] is AndroidJavaRunnable runnable)
			{
				runnable();
				return;
			}
			Engine.Print("java: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		public void Dispose()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className)
		{
		}

		public void CallStatic(string methodName, params object[] args)
		{
			Engine.Print("java: " + className + "." + methodName + "(" + string.Join(", ", args) + ")");
		}

		/// <summary>A static field, such as the player's currentActivity, as an object of that name.</summary>
		public T GetStatic<T>(string fieldName)
		{
			return (T)(object)new AndroidJavaObject(className + "." + fieldName);
		}
	}
}

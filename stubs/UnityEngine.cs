// A plain stand-in for the Unity engine: only the members that MyAdsManager calls, plus PassTime,
// which lets game time pass as the engine's frame loop does. It renders nothing and loads no scenes.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		// There are no scene loads here, so every object is kept already.
		public static void DontDestroyOnLoad (Object target)
		{
		}
	}

	public class GameObject : Object
	{
		internal static readonly List<GameObject> all = new List<GameObject> ();
		internal readonly string name;
		readonly List<MonoBehaviour> components = new List<MonoBehaviour> ();

		public GameObject (string name)
		{
			this.name = name;
			all.Add (this);
		}

		public T AddComponent<T> () where T : MonoBehaviour, new ()
		{
			T component = new T ();
			components.Add (component);
			Send (component, "Awake");
			return component;
		}

		// Calls the method of that name on each component that has one, as the engine's messages do.
		internal void SendMessage (string methodName, string value)
		{
			foreach (MonoBehaviour component in components)
				Send (component, methodName, value);
		}

		static void Send (MonoBehaviour component, string methodName, params object[] args)
		{
			component.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke (component, args);
		}
	}

	public class MonoBehaviour : Object
	{
		static float time;
		static readonly List<KeyValuePair<float, IEnumerator>> waiting = new List<KeyValuePair<float, IEnumerator>> ();

		// Runs the coroutine up to its first WaitForSeconds, as the engine does.
		public void StartCoroutine (IEnumerator routine)
		{
			Resume (routine);
		}

		static void Resume (IEnumerator routine)
		{
			if (routine.MoveNext ())
				waiting.Add (new KeyValuePair<float, IEnumerator> (time + ((WaitForSeconds)routine.Current).seconds, routine));
		}

		// Lets that many seconds of game time pass, resuming each coroutine whose wait ends on the way.
		public static void PassTime (float seconds)
		{
			float end = time + seconds;
			while (true)
			{
				int next = -1;
				for (int i = 0; i < waiting.Count; i++)
					if (waiting [i].Key <= end && (next < 0 || waiting [i].Key < waiting [next].Key))
						next = i;
				if (next < 0)
					break;
				KeyValuePair<float, IEnumerator> due = waiting [next];
				waiting.RemoveAt (next);
				time = due.Key;
				Resume (due.Value);
			}
			time = end;
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			System.Console.WriteLine (message);
		}
	}

	public delegate void AndroidJavaRunnable ();

	// Calls the stand-in of the Java class or object that it names; an unknown class or method throws.
	public class AndroidJavaObject : System.IDisposable
	{
		readonly object target;
		readonly System.Type type;

		internal AndroidJavaObject (object target, System.Type type)
		{
			this.target = target;
			this.type = type;
		}

		object Invoke (string methodName, object[] args)
		{
			MethodInfo method = type.GetMethod (methodName);
			if (null == method)
				throw new System.MissingMethodException (type.FullName, methodName);
			return method.Invoke (target, args);
		}

		public void Call (string methodName, params object[] args)
		{
			Invoke (methodName, args);
		}

		public void CallStatic (string methodName, params object[] args)
		{
			Invoke (methodName, args);
		}

		public T CallStatic<T> (string methodName, params object[] args)
		{
			return (T)Invoke (methodName, args);
		}

		public T GetStatic<T> (string fieldName)
		{
			object value = type.GetField (fieldName).GetValue (null);
			return (T)(object)new AndroidJavaObject (value, value.GetType ());
		}

		public void Dispose ()
		{
		}
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass (string className) : base (null, typeof (AndroidJavaClass).Assembly.GetType (className, true))
		{
		}
	}
}

namespace UnityEngine.UI
{
	public class Text
	{
		public string text;
	}
}

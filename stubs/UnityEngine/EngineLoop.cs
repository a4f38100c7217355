// Not part of Unity's API: the engine stand-in's own scene store and frame loop, which do what the
// Unity player does. The player (stubs/Player.cs) names the scenes, builds them and runs the frames;
// the scripts reach this through Application, MonoBehaviour and the GameObject finders.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class EngineLoop
	{
		public static string[] sceneNames = new string[0];
		public static Action<string> buildScene;
		/// <summary>The player's car and the trigger it is in; both get OnTriggerStay each frame.</summary>
		public static Collider stayCar, stayOther;

		internal static readonly List<GameObject> objects = new List<GameObject>();
		internal static int loadedLevel, pendingLevel = -1;

		class Timer
		{
			public MonoBehaviour owner;
			public string method;
			public IEnumerator routine;
			public double due;
			public int frame;
		}

		static readonly List<Timer> timers = new List<Timer>();
		static readonly HashSet<string> logged = new HashSet<string>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
		static double clock;
		static int frameCount;
		static bool loading;

		/// <summary>
		/// Replaces the scene: builds the new one, then wakes every component on an active object.
		/// </summary>
		public static void Load(int index)
		{
			objects.Clear();
			timers.Clear();
			logged.Clear();
			stayCar = stayOther = null;
			pendingLevel = -1;
			loadedLevel = index;
			Console.WriteLine("Scene: " + sceneNames[index]);
			loading = true;
			buildScene(sceneNames[index]);
			loading = false;
			foreach (GameObject g in objects.ToArray())
			{
				if (g.activeInHierarchy)
					Wake(g);
			}
		}

		/// <summary>
		/// Runs one frame of the given length and tells whether a scene was loaded at its end.
		/// </summary>
		public static bool Frame(float seconds)
		{
			frameCount++;
			Time.deltaTime = seconds * Time.timeScale;
			clock += Time.deltaTime;
			foreach (Behaviour b in Running())
			{
				if (!b.started && b.enabled && b.gameObject.activeInHierarchy)
				{
					b.started = true;
					Send(b, "Start");
				}
			}
			if (Time.deltaTime > 0)
			{
				Each("FixedUpdate");
				foreach (GameObject g in objects.Where(o => o.activeInHierarchy).ToArray())
				{
					Rigidbody body = g.GetComponent<Rigidbody>();
					if (body != null && !body.isKinematic)
						g.transform.position += body.velocity * Time.deltaTime;
				}
			}
			if (stayCar && stayOther && stayCar.gameObject.activeInHierarchy && stayOther.gameObject.activeInHierarchy)
				Touch(stayCar, stayOther, "OnTriggerStay");
			Each("Update");
			foreach (Timer t in timers.ToArray())
			{
				if (t.frame < frameCount && clock >= t.due && timers.Remove(t))
				{
					if (t.routine != null)
						Resume(t.routine);
					else
						Send(t.owner, t.method);
				}
			}
			Each("LateUpdate");
			Input.down.Clear();
			if (pendingLevel < 0)
				return false;
			Load(pendingLevel);
			return true;
		}

		static List<Behaviour> Running()
		{
			return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<Behaviour>().ToList();
		}

		static void Each(string message)
		{
			foreach (Behaviour b in Running())
			{
				if (b.started && b.enabled && b.gameObject.activeInHierarchy)
					Send(b, message);
			}
		}

		/// <summary>
		/// Awake for each component of the object and its active children that has not woken yet.
		/// Nothing wakes while a scene is being built.
		/// </summary>
		internal static void Wake(GameObject g)
		{
			if (loading)
				return;
			foreach (Component c in g.components.ToArray())
			{
				if (!c.awake)
				{
					c.awake = true;
					Send(c, "Awake");
				}
			}
			for (int i = 0; i < g.transform.childCount; i++)
			{
				GameObject child = g.transform.GetChild(i).gameObject;
				if (child.activeSelf)
					Wake(child);
			}
		}

		/// <summary>
		/// Both colliders' objects get the message, each with the other's collider.
		/// </summary>
		public static void Touch(Collider car, Collider other, string message)
		{
			SendAll(car.gameObject, message, other);
			SendAll(other.gameObject, message, car);
		}

		public static void SendAll(GameObject g, string message, object argument)
		{
			foreach (Component c in g.components.ToArray())
				Send(c, message, argument);
		}

		/// <summary>
		/// Calls the named method, private ones included, when the target has one that takes these
		/// arguments. An exception is logged and play goes on, as in Unity's console.
		/// </summary>
		public static void Send(object target, string message, params object[] arguments)
		{
			Type type = target.GetType();
			MethodInfo method;
			if (!methods.TryGetValue((type, message), out method))
				methods[(type, message)] = method = type.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method == null || method.GetParameters().Length != arguments.Length)
				return;
			try
			{
				method.Invoke(target, arguments);
			}
			catch (TargetInvocationException e)
			{
				Log(e.InnerException.GetType().Name + ": " + e.InnerException.Message + " (" + type.Name + "." + message + ")");
			}
		}

		/// <summary>
		/// Runs a coroutine up to its next yield, then waits for the scaled seconds it asks for, or
		/// for the next frame.
		/// </summary>
		internal static void Resume(IEnumerator routine)
		{
			try
			{
				if (!routine.MoveNext())
					return;
			}
			catch (Exception e)
			{
				Log(e.GetType().Name + ": " + e.Message);
				return;
			}
			WaitForSeconds wait = routine.Current as WaitForSeconds;
			timers.Add(new Timer { routine = routine, due = clock + (wait == null ? 0 : wait.seconds), frame = frameCount });
		}

		internal static void Schedule(MonoBehaviour owner, string method, float seconds)
		{
			timers.Add(new Timer { owner = owner, method = method, due = clock + seconds, frame = frameCount });
		}

		/// <summary>
		/// The scripts' console. Like the console's Collapse, a line already shown in this scene is
		/// not shown again, so messages that a script prints every frame appear once.
		/// </summary>
		internal static void Log(string message)
		{
			if (logged.Add(message))
				Console.WriteLine(message);
		}
	}
}

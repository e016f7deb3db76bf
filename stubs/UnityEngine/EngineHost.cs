// Stand-in for the Unity player loop: the host program builds a scene, then calls these to give
// taps and run frames. Coroutines live here too.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
	public sealed class Coroutine
	{
		internal IEnumerator routine;
		internal MonoBehaviour owner;
		internal bool done;
		internal object waitingOn;
		internal long frame;
		internal double resumeAt;
		internal List<Coroutine> waiters = new List<Coroutine>();
	}

	public static class EngineHost
	{
		internal static double time;
		private static long frameCount;
		private static List<Coroutine> running = new List<Coroutine>();

		/// <summary>Coroutines that have not ended yet.</summary>
		public static int RunningCoroutines { get { return running.Count; } }

		/// <summary>Starts the program anew: an empty scene, no coroutines, no PlayerPrefs.</summary>
		public static void Restart()
		{
			GameObject.scene.Clear();
			running.Clear();
			PlayerPrefs.values.Clear();
			Application.loadedLevelName = null;
			Application.internetReachability = NetworkReachability.ReachableViaLocalAreaNetwork;
		}

		/// <summary>The next frame has the mouse button down at this screen point, the one after up.</summary>
		public static void Tap(Vector2 point)
		{
			Input.Tap(point);
		}

		/// <summary>One frame of dt seconds: Start for scripts not yet started, Update, the coroutines
		/// whose wait is over, LateUpdate.</summary>
		public static void RunFrame(float dt)
		{
			frameCount++;
			time += dt;
			Time.deltaTime = dt;
			Input.NextFrame();
			foreach (MonoBehaviour behaviour in ActiveBehaviours())
			{
				if (behaviour.started || !Active(behaviour)) continue;
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (MonoBehaviour behaviour in ActiveBehaviours())
			{
				if (behaviour.started && Active(behaviour)) Call(behaviour, "Update");
			}
			foreach (Coroutine co in running.ToArray())
			{
				WWW www = co.waitingOn as WWW;
				bool ready = www != null ? www.isDone : !(co.waitingOn is Coroutine) && co.frame < frameCount && time >= co.resumeAt - 1E-06;
				if (!co.done && (ready || !co.owner.gameObject.activeInHierarchy)) Resume(co);
			}
			foreach (MonoBehaviour behaviour in ActiveBehaviours())
			{
				if (behaviour.started && Active(behaviour)) Call(behaviour, "LateUpdate");
			}
		}

		internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
		{
			Coroutine co = new Coroutine { routine = routine, owner = owner };
			running.Add(co);
			Step(co);
			return co;
		}

		/// <summary>Runs the coroutine to its next yield; one that waits on a coroutine already ended
		/// goes on at once, and those waiting on it go on when it ends.</summary>
		private static void Step(Coroutine co)
		{
			while (co.routine.MoveNext())
			{
				object current = co.routine.Current;
				Coroutine other = current as Coroutine;
				if (other != null && other.done) continue;
				if (other != null) other.waiters.Add(co);
				WaitForSeconds wait = current as WaitForSeconds;
				co.waitingOn = current;
				co.frame = frameCount;
				co.resumeAt = time + (wait != null ? wait.seconds : 0f);
				return;
			}
			co.done = true;
			running.Remove(co);
			foreach (Coroutine waiter in co.waiters) Resume(waiter);
		}

		/// <summary>A coroutine whose object was destroyed or deactivated is dropped, as in Unity.</summary>
		private static void Resume(Coroutine co)
		{
			if (co.owner.gameObject.activeInHierarchy) Step(co);
			else running.Remove(co);
		}

		private static bool Active(Behaviour behaviour)
		{
			return behaviour.enabled && behaviour.gameObject.activeInHierarchy && behaviour.gameObject.components.Contains(behaviour);
		}

		private static List<MonoBehaviour> ActiveBehaviours()
		{
			List<MonoBehaviour> list = new List<MonoBehaviour>();
			foreach (GameObject go in GameObject.scene.ToArray())
			{
				if (!go.activeInHierarchy) continue;
				foreach (Component component in go.components)
				{
					if (component is MonoBehaviour behaviour && behaviour.enabled) list.Add(behaviour);
				}
			}
			return list;
		}

		/// <summary>Calls the target's method of that name taking these arguments, if it has one; a
		/// method that returns IEnumerator is started as a coroutine.</summary>
		internal static bool Call(object target, string method, params object[] args)
		{
			for (System.Type type = target.GetType(); type != null; type = type.BaseType)
			{
				foreach (MethodInfo info in type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
				{
					if (info.Name != method || info.GetParameters().Length != args.Length) continue;
					object result = null;
					try
					{
						result = info.Invoke(target, args);
					}
					catch (TargetInvocationException e)
					{
						ExceptionDispatchInfo.Capture(e.InnerException).Throw();
					}
					IEnumerator routine = result as IEnumerator;
					if (routine != null) ((MonoBehaviour)target).StartCoroutine(routine);
					return true;
				}
			}
			return false;
		}
	}
}

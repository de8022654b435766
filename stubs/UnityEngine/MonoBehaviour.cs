// A plain stand-in for the Unity engine: scripts, the messages Unity sends them, coroutines and the frame loop.
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds (float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class MonoBehaviour : Component
	{
		class Routine
		{
			public MonoBehaviour owner;
			public string name;
			public IEnumerator body;
			public float resumeAt;
		}

		internal static List<MonoBehaviour> behaviours = new List<MonoBehaviour> ();
		static List<MonoBehaviour> unstarted = new List<MonoBehaviour> ();
		static List<Routine> routines = new List<Routine> ();
		static bool loaded;
		static float time;

		internal void Added ()
		{
			behaviours.Add (this);
			unstarted.Add (this);
			// The scene's objects wake when it loads, after their fields are set; later ones at once.
			if (loaded)
				Send ("Awake");
		}

		// Messages are found by name, private methods included.
		object Send (string message)
		{
			MethodInfo method = GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			return method == null ? null : method.Invoke (this, null);
		}

		public static void print (object message)
		{
			Debug.Log (message);
		}

		public void StartCoroutine (string methodName)
		{
			Begin (methodName, (IEnumerator) Send (methodName));
		}

		public void StartCoroutine (IEnumerator routine)
		{
			Begin (null, routine);
		}

		public void StopCoroutine (string methodName)
		{
			routines.RemoveAll (r => r.owner == this && r.name == methodName);
		}

		void Begin (string name, IEnumerator body)
		{
			Routine routine = new Routine { owner = this, name = name, body = body };
			routines.Add (routine);
			Step (routine);
		}

		// Runs a coroutine to its next yield; a WaitForSeconds holds it until that much game time has passed.
		static void Step (Routine routine)
		{
			if (routine.body.MoveNext ()) {
				WaitForSeconds wait = routine.body.Current as WaitForSeconds;
				routine.resumeAt = time + (wait == null ? 0 : wait.seconds);
			} else
				routines.Remove (routine);
		}

		static void SendAll (string message)
		{
			foreach (MonoBehaviour behaviour in behaviours.ToArray ())
				if (behaviours.Contains (behaviour))
					behaviour.Send (message);
		}

		// The host's entry: runs one frame of the given length, then lets go of that frame's input.
		public static void RunFrame (float deltaTime)
		{
			if (!loaded) {
				loaded = true;
				SendAll ("Awake");
			}
			time += deltaTime;
			foreach (MonoBehaviour behaviour in unstarted.ToArray ()) {
				unstarted.Remove (behaviour);
				behaviour.Send ("Start");
			}
			SendAll ("Update");
			foreach (Routine routine in routines.ToArray ())
				if (routine.resumeAt <= time && routines.Contains (routine))
					Step (routine);
			GUI.drawn.Clear ();
			SendAll ("OnGUI");
			Input.mousePressed = false;
			Input.keyHeld = KeyCode.None;
		}
	}
}

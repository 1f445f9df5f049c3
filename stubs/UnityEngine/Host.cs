// Stand-in for the Unity engine: the part of it that a host program drives. It runs one frame at a
// time with the keys held in it, sends the scripts their messages, and writes what a player would
// see or hear, one line each, to output.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public static class Host
	{
		public static TextWriter output = Console.Out;

		/// <summary>
		/// Called with a scene's name when it loads, to put that scene's objects in the world.
		/// </summary>
		public static Action<string> buildScene;

		/// <summary>
		/// Set once the game has asked to quit.
		/// </summary>
		public static bool quit = false;

		internal static List<GameObject> scene = new List<GameObject>();
		internal static List<(GameObject obj, float time)> doomed = new List<(GameObject, float)>();
		internal static string sceneToLoad;
		static List<(MonoBehaviour owner, IEnumerator routine, float time)> waiting = new List<(MonoBehaviour, IEnumerator, float)>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>
		/// Runs one frame of 1/60 s with these keys held.
		/// </summary>
		public static void Frame(params string[] keys)
		{
			HashSet<string> now = new HashSet<string>(keys);
			Input.pressed = new HashSet<string>(now.Except(Input.held));
			Input.released = new HashSet<string>(Input.held.Except(now));
			Input.held = now;
			Time.frameCount++;

			foreach (MonoBehaviour behaviour in Behaviours().Where(b => !b.started).ToList()) {
				behaviour.started = true;
				if (Send(behaviour, "Start", null) is IEnumerator routine) {
					Resume(behaviour, routine);
				}
			}
			foreach (MonoBehaviour behaviour in Behaviours().Where(b => b.started).ToList()) {
				Send(behaviour, "Update", null);
			}
			foreach (var (owner, routine, time) in waiting.ToList()) {
				if (time <= Time.time || !owner.gameObject.inScene) {
					waiting.Remove((owner, routine, time));
					if (owner.gameObject.inScene) {
						Resume(owner, routine);
					}
				}
			}
			foreach (GameObject obj in scene.ToList()) {
				Rigidbody body = obj.GetComponent<Rigidbody>();
				if (body != null) {
					obj.transform.position += body.velocity * Time.deltaTime;
				}
			}
			Triggers();
			foreach (var (obj, time) in doomed.Where(d => d.time <= Time.time).ToList()) {
				doomed.Remove((obj, time));
				if (obj.inScene) {
					Say("remove: " + obj.name);
					Remove(obj);
				}
			}
			if (sceneToLoad != null) {
				string name = sceneToLoad;
				sceneToLoad = null;
				foreach (GameObject obj in scene) {
					obj.inScene = false;
				}
				scene.Clear();
				doomed.Clear();
				waiting.Clear();
				touching.Clear();
				Say("scene: " + name);
				buildScene?.Invoke(name);
			}
		}

		internal static void Say(string line)
		{
			output.WriteLine(line);
		}

		internal static void Add(GameObject obj)
		{
			obj.inScene = true;
			scene.Add(obj);
			foreach (Transform child in obj.transform.children) {
				Add(child.gameObject);
			}
		}

		static void Remove(GameObject obj)
		{
			foreach (AudioSource source in obj.components.OfType<AudioSource>().Where(playing => playing.playingUntil > Time.time)) {
				Say("sound cut: " + source.clip.name);
			}
			obj.inScene = false;
			scene.Remove(obj);
			foreach (Transform child in obj.transform.children) {
				Remove(child.gameObject);
			}
		}

		internal static IEnumerable<Collider> Colliders()
		{
			return scene.SelectMany(obj => obj.components).OfType<Collider>();
		}

		static IEnumerable<MonoBehaviour> Behaviours()
		{
			return scene.SelectMany(obj => obj.components).OfType<MonoBehaviour>();
		}

		// Boxes of two objects that overlap, one of them a trigger: exit when they part, enter the
		// first frame, stay after. A pair whose object has left the scene is dropped unsaid.
		static void Triggers()
		{
			List<Collider> colliders = Colliders().ToList();
			HashSet<(Collider, Collider)> overlapping = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) {
				for (int j = i + 1; j < colliders.Count; j++) {
					Collider a = colliders[i], b = colliders[j];
					if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger) && a.Overlaps(b, a.transform.position, a.transform.position)) {
						overlapping.Add((a, b));
					}
				}
			}
			foreach (var (a, b) in touching.Except(overlapping)) {
				if (a.gameObject.inScene && b.gameObject.inScene) {
					Message(a.gameObject, "OnTriggerExit", b);
					Message(b.gameObject, "OnTriggerExit", a);
				}
			}
			foreach (var (a, b) in overlapping) {
				string message = touching.Contains((a, b)) ? "OnTriggerStay" : "OnTriggerEnter";
				Message(a.gameObject, message, b);
				Message(b.gameObject, message, a);
			}
			touching = overlapping;
		}

		internal static void Message(GameObject obj, string name, object argument)
		{
			foreach (MonoBehaviour behaviour in obj.components.OfType<MonoBehaviour>().ToList()) {
				Send(behaviour, name, argument);
			}
		}

		// Calls the script's own method of that name, whatever its access. What it throws is
		// written out and the frame goes on, as in Unity's console.
		static object Send(MonoBehaviour behaviour, string name, object argument)
		{
			Type type = behaviour.GetType();
			if (!methods.TryGetValue((type, name), out MethodInfo method)) {
				method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
				methods[(type, name)] = method;
			}
			if (method == null) {
				return null;
			}
			try {
				return method.Invoke(behaviour, method.GetParameters().Length == 0 ? null : new object[] { argument });
			}
			catch (TargetInvocationException error) {
				Say("error: " + error.InnerException.GetType().Name + ": " + error.InnerException.Message + " in " + type.Name + "." + name);
				return null;
			}
		}

		static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext()) {
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				waiting.Add((owner, routine, Time.time + (wait == null ? 0f : wait.seconds)));
			}
		}
	}
}

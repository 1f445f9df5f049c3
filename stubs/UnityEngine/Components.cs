// Stand-in for the Unity engine, written from what the game's scripts call: sound, animation,
// drawing, the camera, keys and the application. Sounds, sprites and materials are blank: a
// name, and a clip has a length.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		internal float playingUntil;

		/// <summary>
		/// The clip is heard until its length has passed, or its object leaves the scene first.
		/// </summary>
		public void Play()
		{
			if (clip != null) {
				Host.Say("sound: " + clip.name);
				playingUntil = Time.time + clip.length;
			}
		}

		/// <summary>
		/// Plays the clip from an object of its own at that place, removed once the clip ends.
		/// </summary>
		public static void PlayClipAtPoint(AudioClip clip, Vector3 position)
		{
			GameObject speaker = new GameObject("One shot audio");
			speaker.transform.position = position;
			Host.Add(speaker);
			AudioSource source = speaker.AddComponent<AudioSource>();
			source.clip = clip;
			source.Play();
			Destroy(speaker, clip.length);
		}
	}

	public struct AnimatorStateInfo
	{
		public float length;
	}

	public class Animator : Component
	{
		/// <summary>
		/// Seconds that the one state it plays lasts.
		/// </summary>
		public float stateLength;

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
		{
			return new AnimatorStateInfo { length = stateLength };
		}
	}

	public class Sprite : Object
	{
	}

	public class Material : Object
	{
	}

	public class SpriteRenderer : Component
	{
		public Sprite sprite;
	}

	public class LineRenderer : Component
	{
		public Material material;
		public bool enabled = true;
		public float startWidth, endWidth;
		Vector3[] positions = new Vector3[2];

		public void SetPosition(int index, Vector3 position)
		{
			positions[index] = position;
		}

		public void SetWidth(float start, float end)
		{
			startWidth = start;
			endWidth = end;
		}

		public void SetVertexCount(int count)
		{
			Array.Resize(ref positions, count);
		}
	}

	/// <summary>
	/// An orthographic camera looking along z, 10 units high and 16 by 9.
	/// </summary>
	public class Camera : Component
	{
		public static Camera main {
			get {
				Object[] cameras = FindObjectsOfType(typeof(Camera));
				return cameras.Length > 0 ? (Camera)cameras[0] : null;
			}
		}

		public Vector3 ViewportToWorldPoint(Vector3 position)
		{
			return transform.position + new Vector3((position.x - 0.5f) * 10f * 16f / 9f, (position.y - 0.5f) * 10f, position.z);
		}
	}

	public class WaitForSeconds
	{
		internal float seconds;

		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public static class Application
	{
		public static void Quit()
		{
			Host.Say("quit");
			Host.quit = true;
		}
	}

	/// <summary>
	/// Keys by name; the axes are -1, 0 or 1 from the arrow keys.
	/// </summary>
	public static class Input
	{
		internal static HashSet<string> held = new HashSet<string>(), pressed = new HashSet<string>(), released = new HashSet<string>();

		public static bool GetKey(string name) { return held.Contains(name); }
		public static bool GetKeyDown(string name) { return pressed.Contains(name); }
		public static bool GetKeyUp(string name) { return released.Contains(name); }

		public static float GetAxis(string axisName)
		{
			string plus = axisName == "Horizontal" ? "right" : "up", minus = axisName == "Horizontal" ? "left" : "down";
			return (GetKey(plus) ? 1f : 0f) - (GetKey(minus) ? 1f : 0f);
		}
	}
}

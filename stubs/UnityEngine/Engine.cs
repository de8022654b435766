// A plain stand-in for the Unity engine: the values, input, screen, GUI, physics and other services the scripts call.
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;

		public Vector3 (float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Color
	{
		public float r, g, b, a;

		public static Color green { get { return new Color { g = 1, a = 1 }; } }

		public static Color yellow { get { return new Color { r = 1, g = 235 / 255f, b = 4 / 255f, a = 1 }; } }

		public override string ToString ()
		{
			return string.Format ("RGBA({0:F3}, {1:F3}, {2:F3}, {3:F3})", r, g, b, a);
		}
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect (float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}
	}

	public struct Ray
	{
		public Vector3 origin, direction;
	}

	public struct RaycastHit
	{
		public Collider collider;
	}

	public static class Physics
	{
		// Hits the first collider whose box holds the ray's origin in x and y.
		public static bool Raycast (Ray ray, out RaycastHit hitInfo, float maxDistance)
		{
			hitInfo = new RaycastHit ();
			foreach (GameObject g in GameObject.all) {
				Collider c = g.GetComponent<Collider> ();
				if (c != null && Math.Abs (ray.origin.x - g.transform.position.x) <= c.size.x / 2 && Math.Abs (ray.origin.y - g.transform.position.y) <= c.size.y / 2) {
					hitInfo.collider = c;
					return true;
				}
			}
			return false;
		}
	}

	public static class Mathf
	{
		public const float Infinity = float.PositiveInfinity;
		public const float Deg2Rad = (float) Math.PI / 180;

		public static float Tan (float f)
		{
			return (float) Math.Tan (f);
		}
	}

	public static class Random
	{
		// A fixed seed, so the same commands replay the same game.
		static System.Random random = new System.Random (1);

		// The upper bound is exclusive.
		public static int Range (int min, int max)
		{
			return random.Next (min, max);
		}

		public static float Range (float min, float max)
		{
			return min + (float) random.NextDouble () * (max - min);
		}
	}

	public static class Screen
	{
		public static int width = 320;
	}

	public enum KeyCode
	{
		None, Escape
	}

	public static class Input
	{
		// Set by the host for one frame.
		public static Vector3 mousePosition;
		public static bool mousePressed;
		public static KeyCode keyHeld;

		public static bool GetMouseButtonDown (int button)
		{
			return button == 0 && mousePressed;
		}

		public static bool GetKey (KeyCode key)
		{
			return key == keyHeld;
		}
	}

	public static class Application
	{
		public static bool isPlaying = true;

		public static void Quit ()
		{
			isPlaying = false;
		}
	}

	public static class PlayerPrefs
	{
		// Each key is a small file in the working folder.
		public static int GetInt (string key)
		{
			return File.Exists (key + ".pref") ? int.Parse (File.ReadAllText (key + ".pref")) : 0;
		}

		public static void SetInt (string key, int value)
		{
			File.WriteAllText (key + ".pref", value.ToString ());
		}
	}

	public static class GUI
	{
		// What OnGUI drew this frame, for the host to show.
		public static List<string> drawn = new List<string> ();

		public static void Label (Rect position, string text, GUIStyle style)
		{
			drawn.Add (text);
		}

		public static void Label (Rect position, Texture image, GUIStyle style)
		{
			drawn.Add (image.name);
		}

		// True when this frame's click lies in the rect.
		public static bool Button (Rect position, Texture image, GUIStyle style)
		{
			drawn.Add ("[" + image.name + "]");
			Vector3 m = Input.mousePosition;
			return Input.GetMouseButtonDown (0) && m.x >= position.x && m.x <= position.x + position.width && m.y >= position.y && m.y <= position.y + position.height;
		}
	}

	public static class Debug
	{
		public static void Log (object message)
		{
			Console.WriteLine (message);
		}

		public static void LogWarning (object message)
		{
			Log (message);
		}
	}
}

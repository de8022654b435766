// A plain stand-in for the Unity engine: the objects, components and assets that the game's scripts use.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public class Object
	{
		public string name;

		/// <summary>
		/// Removes the component at once, where Unity waits until the end of the frame; a
		/// GameObject passed here fails the cast, where Unity would destroy the whole object.
		/// </summary>
		public static void Destroy (Object obj)
		{
			Component component = (Component) obj;
			component.gameObject.components.Remove (component);
			MonoBehaviour.behaviours.Remove (component as MonoBehaviour);
		}

		public static void DontDestroyOnLoad (Object target)
		{
		}
	}

	public class GameObject : Object
	{
		internal static List<GameObject> all = new List<GameObject> ();
		internal List<Component> components = new List<Component> ();
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf = true;

		public GameObject () : this ("New Game Object")
		{
		}

		public GameObject (string name)
		{
			this.name = name;
			transform = AddComponent<Transform> ();
			all.Add (this);
		}

		public T AddComponent<T> () where T : Component, new ()
		{
			T component = new T ();
			component.name = name;
			component.gameObject = this;
			components.Add (component);
			MonoBehaviour behaviour = component as MonoBehaviour;
			if (behaviour != null)
				behaviour.Added ();
			return component;
		}

		public T GetComponent<T> ()
		{
			return components.OfType<T> ().FirstOrDefault ();
		}

		/// <summary>
		/// Only sets the flag, so scripts on an inactive object still get Update and OnGUI here,
		/// unlike Unity, which stops them.
		/// </summary>
		public void SetActive (bool value)
		{
			activeSelf = value;
		}

		public static GameObject[] FindGameObjectsWithTag (string tag)
		{
			return all.Where (g => g.tag == tag).ToArray ();
		}
	}

	public class Component : Object
	{
		public GameObject gameObject;

		public Transform transform { get { return gameObject.transform; } }

		public Renderer renderer { get { return GetComponent<Renderer> (); } }

		public T GetComponent<T> ()
		{
			return gameObject.GetComponent<T> ();
		}
	}

	public class Transform : Component
	{
		public Vector3 position;
	}

	public class Renderer : Component
	{
		public Material material;
	}

	public class Material : Object
	{
	}

	public class Texture : Object
	{
	}

	public class GUIStyle
	{
	}

	public class AudioClip : Object
	{
		public float length;
	}

	public class AudioSource : Component
	{
		public AudioClip clip;
		public bool playOnAwake, loop;

		public void Play ()
		{
			Console.WriteLine ("sound: " + clip.name + " on " + name);
		}
	}

	public class ParticleSystem : Component
	{
		public Color startColor;
		bool playing;

		public void Play ()
		{
			playing = true;
			Console.WriteLine ("particles: " + name + " " + startColor);
		}

		// Prints only when it stops a playing system.
		public void Stop ()
		{
			if (playing)
				Console.WriteLine ("particles: " + name + " stop");
			playing = false;
		}
	}

	public class Camera : Component
	{
		// The camera whose object is tagged MainCamera.
		public static Camera main { get { return GameObject.FindGameObjectsWithTag ("MainCamera") [0].GetComponent<Camera> (); } }

		public static Camera mainCamera { get { return main; } }

		// Orthographic, one world unit a pixel: the ray starts at the screen point and looks along z.
		public Ray ScreenPointToRay (Vector3 position)
		{
			return new Ray { origin = new Vector3 (position.x, position.y, transform.position.z), direction = new Vector3 (0, 0, 1) };
		}
	}

	public class Collider : Component
	{
		// A box of this size around the object's position.
		public Vector3 size;
	}
}

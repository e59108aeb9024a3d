// A plain stand-in for the Unity engine, not the engine: only the members that the game's scripts
// and the start call, run in a console. Host plays the engine's frames and clicks.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace UnityEngine
{
	public struct Vector3
	{
		public float x, y, z;
	}

	public class Transform
	{
		public GameObject gameObject;
		public Vector3 position;
		public Transform parent;
	}

	public class GameObject
	{
		public static List<GameObject> all = new List<GameObject>();
		List<Component> components = new List<Component>();
		public string name;
		public string tag = "Untagged";
		public Transform transform;
		public bool activeSelf { get; private set; } = true;

		public GameObject(string name)
		{
			this.name = name;
			transform = new Transform { gameObject = this };
			all.Add(this);
		}

		// Shown only when it and all its parents are active.
		public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

		public void SetActive(bool value) => activeSelf = value;

		public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);

		public T GetComponent<T>() => (T)(object)GetComponent(typeof(T));

		public Component[] GetComponents() => components.ToArray();

		public T AddComponent<T>() where T : Component, new()
		{
			var component = new T { gameObject = this };
			components.Add(component);
			Host.components.Add(component);
			return component;
		}

		public static GameObject Find(string name) => all.FirstOrDefault(g => g.name == name && g.activeInHierarchy);

		public static GameObject[] FindGameObjectsWithTag(string tag) => all.Where(g => g.tag == tag && g.activeInHierarchy).ToArray();
	}

	public class Component
	{
		public GameObject gameObject;
		public string name => gameObject.name;
		public Transform transform => gameObject.transform;

		public Component GetComponent(Type type) => gameObject.GetComponent(type);
	}

	public class Behaviour : Component
	{
		public bool enabled = true;
	}

	public class MonoBehaviour : Behaviour
	{
		public void StartCoroutine_Auto(IEnumerator routine) => Host.StartCoroutine(routine);
	}

	public class Camera : Behaviour { }

	public class Material { }

	public class Renderer : Component
	{
		public Material material;
		public Material sharedMaterial => material;
	}

	// Sound is not played: the console has none.
	public class AudioSource : Component
	{
		public float volume = 1;

		public void Play() { }
	}

	public class GUIText : Component
	{
		public string text = "";
	}

	public class WaitForSeconds
	{
		public float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Time
	{
		public static float deltaTime, time;
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		public static int Range(int min, int max) => random.Next(min, max);
	}

	public static class Application
	{
		public static void Quit() => Host.quit = true;
	}

	// Kept in a file in the working folder: read at first use, written when the process ends.
	public static class PlayerPrefs
	{
		const string file = "PlayerPrefs.txt";
		static Dictionary<string, int> prefs;

		static Dictionary<string, int> Prefs
		{
			get
			{
				if (prefs == null)
				{
					prefs = File.Exists(file) ? File.ReadAllLines(file).Select(l => l.Split('\t')).ToDictionary(p => p[0], p => int.Parse(p[1])) : new Dictionary<string, int>();
					AppDomain.CurrentDomain.ProcessExit += (s, e) => File.WriteAllLines(file, prefs.Select(p => p.Key + "\t" + p.Value));
				}
				return prefs;
			}
		}

		public static int GetInt(string key) => Prefs.TryGetValue(key, out int value) ? value : 0;

		public static void SetInt(string key, int value) => Prefs[key] = value;

		public static void DeleteAll() => Prefs.Clear();
	}

	/// <summary>
	/// The engine's part: a frame starts the components not yet started, updates those of active
	/// objects, then steps the coroutines whose wait is over; a click calls OnMouseDown.
	/// </summary>
	public static class Host
	{
		public static List<Component> components = new List<Component>();
		static HashSet<Component> started = new HashSet<Component>();
		static List<(IEnumerator steps, float until)> routines = new List<(IEnumerator, float)>();
		public static bool quit;

		// A new scene: no objects, no time passed.
		public static void Clear()
		{
			GameObject.all.Clear();
			components.Clear();
			started.Clear();
			routines.Clear();
			Time.time = 0;
			quit = false;
		}

		public static void Frame(float deltaTime)
		{
			Time.deltaTime = deltaTime;
			Time.time += deltaTime;
			foreach (var component in components.ToArray())
				if (component.gameObject.activeInHierarchy && started.Add(component))
					Call(component, "Start");
			foreach (var component in components.ToArray())
				if (component.gameObject.activeInHierarchy)
					Call(component, "Update");
			foreach (var routine in routines.ToArray())
				if (Time.time >= routine.until)
				{
					routines.Remove(routine);
					StartCoroutine(routine.steps);
				}
		}

		// A click on an object not shown does nothing.
		public static void Click(string name)
		{
			foreach (var component in GameObject.Find(name)?.GetComponents() ?? new Component[0])
				Call(component, "OnMouseDown");
		}

		// Runs up to the next yield; a WaitForSeconds holds the rest back that much game time.
		public static void StartCoroutine(IEnumerator steps)
		{
			if (steps.MoveNext())
				routines.Add((steps, Time.time + ((steps.Current as WaitForSeconds)?.seconds ?? 0)));
		}

		// The engine calls these by name; one that returns IEnumerator runs as a coroutine.
		static void Call(Component component, string method)
		{
			if (component.GetType().GetMethod(method, Type.EmptyTypes)?.Invoke(component, null) is IEnumerator steps)
				StartCoroutine(steps);
		}
	}
}

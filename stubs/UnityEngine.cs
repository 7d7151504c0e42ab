// Stand-in for the Unity engine, not Unity: the members that src/ calls, and in Host the host's part.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine;

public class Object
{
	public static T FindObjectOfType<T> () where T : Object => Host.objects.Where (g => g.activeInHierarchy).Select (g => g.GetComponent<T> ()).FirstOrDefault (c => c != null);
}

public class GameObject : Object
{
	public string name, tag;
	public Transform transform;
	public bool activeSelf = true;
	List<Component> components = new ();

	public GameObject (string name)
	{
		this.name = name;
		transform = AddComponent<Transform> ();
		Host.objects.Add (this);
	}

	public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

	public static GameObject Find (string name) => Host.objects.FirstOrDefault (g => g.name == name && g.activeInHierarchy);

	public T GetComponent<T> () => components.OfType<T> ().FirstOrDefault ();

	public T AddComponent<T> () where T : Component, new ()
	{
		var component = new T { gameObject = this };
		components.Add (component);
		return component;
	}

	public void SetActive (bool value) => activeSelf = value;

	/// <summary>
	/// A message no script receives is silently skipped here, whereas Unity's SendMessage logs an
	/// error by default.
	/// </summary>
	public void SendMessage (string methodName, object value = null)
	{
		foreach (var script in components.OfType<MonoBehaviour> ()) {
			var method = script.GetType ().GetMethod (methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			method?.Invoke (script, method.GetParameters ().Length == 0 ? null : new [] { value });
		}
	}
}

public class Component : Object
{
	public GameObject gameObject;
}

public class Transform : Component
{
	public Transform parent;

	public Transform GetChild (int index) => Host.objects.Select (g => g.transform).Where (t => t.parent == this).ElementAt (index);
}

public class MonoBehaviour : Component
{
	public void Invoke (string methodName, float time) => Host.invokes.Add ((Host.clock + time, this, methodName));

	public static void print (object message) => System.Console.WriteLine (message);
}

public class AudioSource : Component
{
	public bool isPlaying;

	public void Play () => isPlaying = true;
}

public class Animator : Component
{
	public string state;

	public void Play (string stateName) => state = stateName;
}

public class Rigidbody : Component
{
	public bool isKinematic;
}

public class Collider : Component
{
}

public class Collision
{
	public GameObject gameObject;
}

public static class Time
{
	/// <summary>
	/// timeScale starts at 0 here, while Unity starts it at 1.
	/// </summary>
	public static float deltaTime, timeScale;
}

public static class PlayerPrefs
{
	/// <summary>
	/// Values live only in memory for the process, unlike Unity, which saves PlayerPrefs to disk.
	/// </summary>
	static Dictionary<string, int> ints = new ();

	public static int GetInt (string key) => ints.GetValueOrDefault (key);

	public static void SetInt (string key, int value) => ints [key] = value;
}

public static class Application
{
	public static string levelAsked;

	/// <summary>
	/// Only records the name; Unity would load that scene.
	/// </summary>
	public static void LoadLevel (string name) => levelAsked = name;
}

public static class Host
{
	public static List<GameObject> objects = new ();
	internal static List<(double due, MonoBehaviour script, string methodName)> invokes = new ();
	internal static double clock;

	public static void Load ()
	{
		objects.Clear ();
		invokes.Clear ();
		Application.levelAsked = null;
	}

	public static void Begin ()
	{
		Send ("Awake");
		Send ("Start");
	}

	static void Send (string methodName)
	{
		foreach (var active in objects.Where (g => g.activeInHierarchy).ToList ()) {
			active.SendMessage (methodName);
		}
	}

	public static void Frame (float seconds)
	{
		Time.deltaTime = seconds;
		clock += seconds;
		Send ("Update");
		foreach (var due in invokes.Where (i => i.due <= clock + 0.001).ToList ()) {
			invokes.Remove (due);
			due.script.gameObject.SendMessage (due.methodName);
		}
	}
}

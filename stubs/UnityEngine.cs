// Stand-in for the Unity engine: only what is called here, with a small player loop.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
namespace UnityEngine;

public class Object {
	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
		var copy = new GameObject(original.name) { active = original.active };
		// MemberwiseClone copies the components shallowly, so their reference fields still point
		// at the template's objects. Unity instead remaps references within the copied hierarchy.
		copy.components = original.components.Select(c => (Component)c.MemberwiseClone()).ToList();
		copy.components.ForEach(c => c.gameObject = copy);
		copy.transform.children = new();
		original.transform.children.ForEach(c => Instantiate(c, c.transform.position, c.transform.rotation).transform.SetParent(copy.transform));
		(copy.transform.position, copy.transform.rotation) = (position, rotation);
		return copy;
	}
	/// <summary>
	/// Deactivates the object and drops it from the scene at once. Unity delays destruction until
	/// after the current frame's updates.
	/// </summary>
	public static void Destroy(GameObject obj) { obj.active = false; PlayerLoop.scene.Remove(obj); }
}
public class GameObject : Object {
	public string name;
	public bool active = true;
	internal List<Component> components = new();
	public GameObject(string name) { this.name = name; AddComponent<Transform>(); PlayerLoop.scene.Add(this); }
	public Transform transform => (Transform)components[0];
	public void SetActive(bool value) => active = value;
	public T AddComponent<T>() where T : Component, new() { var c = new T { gameObject = this }; components.Add(c); return c; }
	public Component GetComponent(Type type) => components.FirstOrDefault(type.IsInstanceOfType);
	public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
	public Component GetComponentInChildren(Type type) => GetComponent(type) ?? transform.children.Select(c => c.GetComponentInChildren(type)).FirstOrDefault(c => c != null);
	public T GetComponentInChildren<T>() where T : Component => (T)GetComponentInChildren(typeof(T));
	public static GameObject Find(string name) => PlayerLoop.Active().FirstOrDefault(o => o.name == name);
	/// <summary>
	/// A message that no component handles is ignored silently here. Unity's default SendMessage
	/// logs an error when there is no receiver.
	/// </summary>
	public void SendMessage(string method, object value = null) { foreach (var c in components) PlayerLoop.Call(c, method, value); }
}
public class Component : Object {
	public GameObject gameObject;
	public Transform transform => gameObject.transform;
}
public class Transform : Component {
	public Vector3 position, forward = new(0, 0, 1), right = new(1, 0, 0);
	public Quaternion rotation;
	public List<GameObject> children = new();
	/// <summary>
	/// Unlike Unity, the child leaves the scene list. From then on it is reached only through the
	/// parent's children.
	/// </summary>
	public void SetParent(Transform parent) { PlayerLoop.scene.Remove(gameObject); parent.children.Add(gameObject); }
}
public class MonoBehaviour : Component {
	public void StartCoroutine(IEnumerator routine) => PlayerLoop.Run(this, routine);
	public void Invoke(string method, float delay) => StartCoroutine(Later(method, delay));
	IEnumerator Later(string method, float delay) { yield return new WaitForSeconds(delay); PlayerLoop.Call(this, method, null); }
}
public class Collider : Component { }
public record WaitForSeconds(float seconds);
public record struct Vector3(float x, float y, float z) {
	public static Vector3 operator +(Vector3 a, Vector3 b) => new(a.x + b.x, a.y + b.y, a.z + b.z);
	public static Vector3 operator *(Vector3 a, float d) => new(a.x * d, a.y * d, a.z * d);
}
public struct Quaternion { public static Quaternion identity; }
public record struct Color(float r, float g, float b);
public record struct Rect(float x, float y, float width, float height) { public float yMax => y + height; }
public static class Time { public static float deltaTime, time, timeScale = 1; }
public static class Random {
	public static float Range(float min, float max) => min + System.Random.Shared.NextSingle() * (max - min);
	public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}
public static class Debug { public static void Log(object message) => Console.WriteLine(message); }
public static class Screen { public static int width = 800, height = 480; }
public enum KeyCode { None, Escape }
public static class Input { public static KeyCode pressed; public static bool GetKeyDown(KeyCode key) => key == pressed; }
public static class PlayerPrefs {
	static Dictionary<string, int> ints = new();
	public static int GetInt(string key, int defaultValue = 0) => ints.GetValueOrDefault(key, defaultValue);
	public static void SetInt(string key, int value) => ints[key] = value;
	public static void DeleteAll() => ints.Clear();
}
public static class Application {
	public static string persistentDataPath = Path.GetTempPath().TrimEnd('/'), loadedLevelName;
	/// <summary>
	/// Writes an empty file where Unity would write a PNG image.
	/// </summary>
	public static void CaptureScreenshot(string path) => File.WriteAllBytes(path, []);
	/// <summary>
	/// Destroys every object and only records the name. Unity loads the new level at the end of the
	/// frame; here Program.Build makes the scene after the current frame.
	/// </summary>
	public static void LoadLevel(string name) { PlayerLoop.scene.ToList().ForEach(Object.Destroy); loadedLevelName = name; }
}
public static class PlayerLoop {
	public static List<GameObject> scene = new();
	static HashSet<Component> started = new();
	static List<(MonoBehaviour owner, IEnumerator routine, float due)> waits = new();

	public static List<GameObject> Active(List<GameObject> objects = null) => (objects ?? scene).Where(o => o.active).SelectMany(o => Active(o.transform.children).Prepend(o)).ToList();

	public static void Frame(float dt) {
		Time.time += Time.deltaTime = dt * Time.timeScale;
		var live = Active().SelectMany(o => o.components).ToList();
		foreach (var c in live) if (started.Add(c)) Call(c, "Start", null);
		foreach (var c in live) if (c.gameObject.active) Call(c, "Update", null);
		foreach (var wait in waits.Where(w => w.due <= Time.time).ToList())
			if (waits.Remove(wait) && Active().Contains(wait.owner.gameObject)) Run(wait.owner, wait.routine);
		// A key set by a command counts as pressed for one frame only.
		Input.pressed = KeyCode.None;
	}
	public static void Run(MonoBehaviour owner, IEnumerator routine) {
		if (routine.MoveNext()) waits.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
	}
	// Unity's message: the most derived method of that name, of any access.
	public static void Call(Component c, string method, object value) {
		const BindingFlags any = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;
		for (Type type = c.GetType(); type != null; type = type.BaseType)
			if (type.GetMethod(method, any) is MethodInfo m) { m.Invoke(c, m.GetParameters().Length == 0 ? null : [value]); return; }
	}
}

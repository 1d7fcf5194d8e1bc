// A stand-in for the Unity engine, with only the members that src/ and the start call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Numerics;
using System.Reflection;
using V = System.Numerics.Vector3;

namespace UnityEngine;

public record struct Vector3(float x, float y, float z)
{
	public static Vector3 right => V.UnitX;
	public static Vector3 operator *(Vector3 v, float f) => (V)v * f;
	public static implicit operator V(Vector3 v) => new(v.x, v.y, v.z);
	public static implicit operator Vector3(V v) => new(v.X, v.Y, v.Z);
}

public enum Space
{
	World
}

public class Transform
{
	public Transform parent;
	public Quaternion rotation = Quaternion.Identity;
	V place;

	// Found in the scene, so destroyed ones are gone.
	List<Transform> children => GameObject.scene.Select(o => o.transform).Where(t => t.parent == this).ToList();
	public int childCount => children.Count;

	// A parent's moves and turns carry its children.
	public Vector3 position
	{
		get => place;
		set
		{
			children.ForEach(child => child.position = child.place + value - place);
			place = value;
		}
	}

	public void Translate(Vector3 v, Space space) => position = place + v;

	public void RotateAround(Vector3 point, Vector3 axis, float degrees)
	{
		Quaternion turn = Quaternion.CreateFromAxisAngle(axis, degrees * MathF.PI / 180);
		place = V.Transform(place - point, turn) + point;
		rotation = turn * rotation;
		children.ForEach(child => child.RotateAround(point, axis, degrees));
	}

	public void SetParent(Transform parent) => this.parent = parent;
}

public class GameObject
{
	public static List<GameObject> scene = new();
	public Transform transform = new();
	public List<Component> components = new();
	public bool activeSelf = true;

	public GameObject() => scene.Add(this);

	public void SetActive(bool value) => activeSelf = value;

	public T AddComponent<T>() where T : Component, new()
	{
		T component = new T { gameObject = this };
		components.Add(component);
		return component;
	}

	public T GetComponent<T>() where T : class => components.OfType<T>().FirstOrDefault();

	public T GetComponentInChildren<T>() where T : class
		=> GetComponent<T>() ?? scene.Where(o => o.transform.parent == transform).Select(o => o.GetComponentInChildren<T>()).OfType<T>().FirstOrDefault();
}

public class Component
{
	public GameObject gameObject;
	public Transform transform => gameObject.transform;

	public T GetComponent<T>() where T : class => gameObject.GetComponent<T>();
	public T GetComponentInChildren<T>() where T : class => gameObject.GetComponentInChildren<T>();

	/// <summary>
	/// The copy is always active and has no children, while Unity's copy keeps the original's
	/// active state and its children.
	/// </summary>
	public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
	{
		GameObject copy = new();
		copy.transform.position = position;
		copy.transform.rotation = rotation;
		copy.components = original.components.ConvertAll(component => (Component)component.MemberwiseClone());
		copy.components.ForEach(clone => clone.gameObject = copy);
		return copy;
	}

	/// <summary>
	/// Removes the object at once, while Unity destroys it after the current frame's updates.
	/// </summary>
	public static void Destroy(GameObject target) => GameObject.scene.Remove(target);
}

public class Behaviour : Component
{
	public bool enabled = true;
}

public class Canvas : Behaviour
{
}

// A sphere around its object's position.
public class Collider : Component
{
	public float radius;
	public bool isTrigger;
}

public record Collision(Collider collider);

public record WaitForSeconds(float seconds);

public class MonoBehaviour : Behaviour
{
	internal static List<(IEnumerator routine, int wake)> routines = new();
	static int frame;
	bool started;

	object Send(string message, params object[] arguments)
		=> GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.NonPublic)?.Invoke(this, arguments);

	public void StartCoroutine(string name) => Resume((IEnumerator)Send(name));

	// Runs a coroutine to its next wait, to go on in the frame where the wait ends.
	static void Resume(IEnumerator routine)
	{
		if (routine.MoveNext())
		{
			routines.Add((routine, frame + (int)MathF.Round(((WaitForSeconds)routine.Current).seconds / Time.deltaTime)));
		}
	}

	static List<T> Active<T>() => GameObject.scene.Where(o => o.activeSelf).SelectMany(o => o.components.OfType<T>()).ToList();

	static List<MonoBehaviour> Enabled() => Active<MonoBehaviour>().FindAll(script => script.enabled);

	// One frame, in Unity's order.
	public static void Frame()
	{
		frame++;
		Enabled().FindAll(script => !script.started).ForEach(script => { script.started = true; script.Send("Start"); });
		Enabled().ForEach(script => script.Send("FixedUpdate"));
		List<Collider> colliders = Active<Collider>();
		foreach (Collider self in colliders)
		{
			// Messages repeat on every frame that two spheres overlap, while Unity sends the Enter
			// messages only when contact begins.
			foreach (Collider other in colliders.FindAll(other => other != self && V.Distance(self.transform.position, other.transform.position) < self.radius + other.radius))
			{
				bool trigger = self.isTrigger || other.isTrigger;
				foreach (MonoBehaviour script in self.gameObject.components.OfType<MonoBehaviour>())
				{
					script.Send(trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? other : new Collision(other));
				}
			}
		}
		Enabled().ForEach(script => script.Send("Update"));
		routines.FindAll(waiting => waiting.wake <= frame).ForEach(waiting => { routines.Remove(waiting); Resume(waiting.routine); });
	}
}

public static class Input
{
	public static Dictionary<string, float> held = new();

	public static float GetAxis(string name) => held.GetValueOrDefault(name);
	public static bool GetKey(string name) => held.GetValueOrDefault(name) != 0;
}

public static class Time
{
	/// <summary>
	/// Fixed, so every frame lasts 0.02 s, while Unity's deltaTime varies from frame to frame.
	/// </summary>
	public const float deltaTime = 0.02f;
}

public static class Debug
{
	public static void Log(string message) => Console.WriteLine(message);
	public static void LogError(string message) => Log(message);
}

public static class Random
{
	public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
}

public static class Application
{
	public static bool quitting;

	/// <summary>
	/// Only sets the flag that Game.Main checks, while Unity ends the application.
	/// </summary>
	public static void Quit() => quitting = true;
}

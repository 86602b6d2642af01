/*
 * Stand-in for the Unity engine's player loop (not the engine itself). The host (the example and the
 * tests) registers a builder for each scene, loads the first one and runs frames with a fixed step,
 * in Unity's order: Start, physics, Update, coroutines, destroys, then a pending level load.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
	public static class Engine
	{
		public static Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		public static List<GameObject> objects = new List<GameObject>();
		public static bool quit;
		internal static double now;
		internal static string pendingLevel;
		internal static List<(Object obj, double due)> destroys = new List<(Object, double)>();
		static List<(MonoBehaviour owner, IEnumerator routine, double wake)> routines = new List<(MonoBehaviour, IEnumerator, double)>();
		// Times are compared with this margin; a null yield waits past it, to the next frame.
		const double Margin = 1e-4;

		public static void LoadLevel(string name)
		{
			foreach (GameObject obj in objects.ToArray())
				DestroyNow(obj);
			Console.WriteLine("level: " + name);
			Application.loadedLevelName = name;
			scenes[name]();
		}

		public static void Frame(float step)
		{
			Time.deltaTime = step;
			now += step;
			MonoBehaviour[] scripts = Object.FindObjectsOfType<MonoBehaviour>();
			foreach (MonoBehaviour script in scripts)
				if (!script.started && script.enabled)
				{
					script.started = true;
					Send(script, "Start");
				}
			Physics.Step(step);
			foreach (MonoBehaviour script in scripts)
				if (script.started && script.enabled && !script.destroyed)
					Send(script, "Update");
			foreach (var routine in routines.ToArray())
				if (routine.owner.destroyed || now >= routine.wake - Margin)
				{
					routines.Remove(routine);
					if (!routine.owner.destroyed)
						Resume(routine.owner, routine.routine);
				}
			foreach (var destroy in destroys.ToArray())
				if (now >= destroy.due - Margin)
				{
					destroys.Remove(destroy);
					DestroyNow(destroy.obj);
				}
			Input.touches = new Touch[0];
			Input.keyDown = KeyCode.None;
			if (pendingLevel != null)
			{
				string level = pendingLevel;
				pendingLevel = null;
				LoadLevel(level);
			}
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
			{
				WaitForSeconds wait = routine.Current as WaitForSeconds;
				routines.Add((owner, routine, now + (wait != null ? wait.seconds : 10 * Margin)));
			}
		}

		// Calls a script's message method (Start, Update, OnDestroy, OnCollisionEnter) of any access.
		internal static void Send(MonoBehaviour script, string message, params object[] args)
		{
			MethodInfo method = script.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
			if (method != null)
				method.Invoke(script, BindingFlags.DoNotWrapExceptions, null, args, null);
		}

		static void DestroyNow(Object obj)
		{
			if (obj.destroyed)
				return;
			obj.destroyed = true;
			if (obj is GameObject gameObject)
			{
				objects.Remove(gameObject);
				foreach (Component component in gameObject.components.ToArray())
					DestroyNow(component);
			}
			else if (obj is Component component)
			{
				component.gameObject.components.Remove(component);
				if (component is MonoBehaviour script)
					Send(script, "OnDestroy");
			}
		}
	}

	public static class Application
	{
		public static string loadedLevelName = "";

		// Done at the end of the frame: every object of the scene goes, and the new scene is built.
		public static void LoadLevel(string name)
		{
			Engine.pendingLevel = name;
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("page: " + url);
		}

		public static void Quit()
		{
			Console.WriteLine("quit");
			Engine.quit = true;
		}
	}

	public static class Time
	{
		public static float deltaTime;
	}

	public enum KeyCode { None, Escape }

	public enum TouchPhase { Began }

	public struct Touch
	{
		public TouchPhase phase;
		public Vector3 position;
	}

	// Fed by the host for one frame.
	public static class Input
	{
		public static Touch[] touches = new Touch[0];
		public static KeyCode keyDown;

		public static bool GetKeyDown(KeyCode key)
		{
			return key == keyDown;
		}
	}

	// Kept in a small text file of key=value lines, so that what is saved outlives the program.
	public static class PlayerPrefs
	{
		public static string path = "PlayerPrefs.txt";

		public static float GetFloat(string key)
		{
			float value;
			Read().TryGetValue(key, out value);
			return value;
		}

		public static void SetFloat(string key, float value)
		{
			Dictionary<string, float> prefs = Read();
			prefs[key] = value;
			List<string> lines = new List<string>();
			foreach (var pref in prefs)
				lines.Add(pref.Key + "=" + pref.Value.ToString(System.Globalization.CultureInfo.InvariantCulture));
			System.IO.File.WriteAllLines(path, lines);
		}

		static Dictionary<string, float> Read()
		{
			Dictionary<string, float> prefs = new Dictionary<string, float>();
			if (System.IO.File.Exists(path))
				foreach (string line in System.IO.File.ReadAllLines(path))
				{
					string[] pair = line.Split('=');
					prefs[pair[0]] = float.Parse(pair[1], System.Globalization.CultureInfo.InvariantCulture);
				}
			return prefs;
		}
	}

	public static class Random
	{
		static System.Random random = new System.Random();

		// The max is excluded.
		public static int Range(int min, int max)
		{
			return random.Next(min, max);
		}

		// The max is included.
		public static float Range(float min, float max)
		{
			return min + (float)(random.Next() / (double)(int.MaxValue - 1)) * (max - min);
		}
	}
}

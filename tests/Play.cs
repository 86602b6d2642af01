/*
 * Starts the example's host with the game's static fields as a new program has them and a best-score
 * file of the tests' own, keeps what the stand-ins print, and runs frames as the example does.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	static StringWriter output;

	public static string Output { get { return output.ToString(); } }
	public static float SheepX { get { return Find<Sheep>().transform.position.x; } }

	// The static fields of the game and the stand-ins that hold values, as they are before any test.
	static List<(FieldInfo field, object value)> fresh = typeof(Sheep).Assembly.GetTypes()
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly && !f.DeclaringType.ContainsGenericParameters)
		.Select(f => (f, f.GetValue(null)))
		.Where(p => p.Item2 == null || p.Item2 is ValueType || p.Item2 is string)
		.ToList();

	public static void Start()
	{
		// The last test's scene goes first, with its coroutines, and what it prints is dropped.
		Console.SetOut(TextWriter.Null);
		Engine.scenes["None"] = delegate { };
		Engine.LoadLevel("None");
		foreach (var pair in fresh)
			pair.field.SetValue(null, pair.value);
		PlayerPrefs.path = Path.Combine(Path.GetTempPath(), "sheep-tests-prefs.txt");
		File.Delete(PlayerPrefs.path);
		Console.SetOut(output = new StringWriter());
		Host.Start("Menu");
	}

	// The Main scene from the menu, in envelope (GAME) mode before StartGame.
	public static void StartMain()
	{
		Start();
		Host.Do("PlayHongBao");
	}

	public static void StartGame()
	{
		StartMain();
		Host.Do("StartGame");
	}

	public static string Do(string command)
	{
		return Host.Do(command);
	}

	public static string Wait(float seconds)
	{
		return Host.Do("wait " + seconds.ToString(CultureInfo.InvariantCulture));
	}

	// Runs frames until done holds, for the given seconds at most; tells whether it came.
	public static bool Until(Func<bool> done, float seconds)
	{
		for (int frame = 0; frame < seconds / Host.Step && !done(); frame++)
			Wait(Host.Step);
		return done();
	}

	public static T Find<T>() where T : Component
	{
		return UnityEngine.Object.FindObjectOfType<T>();
	}

	public static GameObject Named(string name)
	{
		return Engine.objects.Find(o => o.name == name);
	}

	public static int Count(string line)
	{
		return Output.Split(Environment.NewLine).Count(l => l == line);
	}
}

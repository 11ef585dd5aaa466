using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The engine is one world: each test starts it as a launch would, with the game's and the plug-ins'
/// statics as declared, fresh PlayerPrefs in memory, and the level built by the example's builders.
/// </summary>
public abstract class World
{
	static readonly Dictionary<FieldInfo, object> launch = typeof(Menu_Vallavex).Assembly.GetTypes().Concat(typeof(GoogleIAB).Assembly.GetTypes())
		.Where(t => t.Namespace != "UnityEngine" && !t.IsGenericTypeDefinition)
		.SelectMany(t => t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
		.Where(f => !f.IsLiteral && !f.IsInitOnly).ToDictionary(f => f, f => f.GetValue(null));
	readonly StringWriter output = new StringWriter();

	protected World(string level)
	{
		foreach (KeyValuePair<FieldInfo, object> field in launch) field.Key.SetValue(null, field.Value);
		Console.SetOut(output);
		Host.PrefsFile = null;
		Levels.Register();
		Host.Open(level);
	}

	protected static void Play(params string[] moves) { foreach (string move in moves) Program.Play(move); }
	protected static GameObject Find(string name) { return Host.Objects.First(o => o.name == name); }
	protected static bool OnScreen(string name) { return Program.OnScreen(Find(name).guiTexture); }
	protected static string Shown(string name) { return Find(name).guiTexture.texture.name; }
	protected int Printed(string text) { return output.ToString().Split('\n').Count(l => l.Contains(text)); }
}

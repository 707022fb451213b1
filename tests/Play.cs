using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The engine is one shared state, as Unity's is: the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Starts a scene on a new install, with the saved progress given, and keeps what the game logs.
/// </summary>
static class Play
{
	public static StringWriter Log;

	public static void Start (string scene, params (string key, int value)[] saved)
	{
		Engine.Reset ();
		Scenes.Register ();
		foreach ((string key, int value) in saved)
			PlayerPrefs.SetInt (key, value);
		Console.SetOut (Log = new StringWriter ());
		Engine.Start (scene);
	}

	public static void Click (string name) => Assert.True (Engine.Click (name), "no active button " + name);

	public static bool Active (string name) => Engine.Find (name) is GameObject go && go.activeInHierarchy;

	public static string Text (string name) => Engine.Find (name).GetComponent<Text> ().text;

	public static int Count (string line) => Log.ToString ().Split (line).Length - 1;
}

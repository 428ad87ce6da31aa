// Each test plays the game from a fresh start, as the host composes and runs it.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class Play
{
	protected const string Anchor = "/UI Root (2D)/Camera/Anchor/";

	/// <summary>
	/// Prefs and input are static and outlive a test, so each test clears them and sets the desktop
	/// platform before the host opens the scene that reads them.
	/// </summary>
	protected Play()
	{
		PlayerPrefs.DeleteAll();
		Input.axes.Clear();
		Input.keys.Clear();
		Application.platform = RuntimePlatform.LinuxPlayer;
		Host.Open();
	}

	// the host's commands; returns what they print
	protected static string Run(params string[] commands)
	{
		TextWriter console = Console.Out;
		var printed = new StringWriter();
		Console.SetOut(printed);
		try { foreach (string command in commands) Host.Run(command); }
		finally { Console.SetOut(console); }
		return printed.ToString();
	}

	protected static T Get<T>(string path) where T : Component => (T)GameObject.Find(path).GetComponent(typeof(T));
	protected static string Label(string path) => Get<UILabel>(Anchor + path).text;
	protected static float Alpha(string path) => Get<UIPanel>(Anchor + path).alpha;

	protected static float[] At(string path)
	{
		Vector3 position = GameObject.Find(path).transform.position;
		return new[] { position.x, position.y };
	}
}

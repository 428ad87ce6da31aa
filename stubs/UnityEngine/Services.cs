// Stand-in for Unity's services to the scripts: Input (set by the host), Application (prints what it would
// do), PlayerPrefs (in memory for the run), Resources (the blank placeholder files), Debug and Social (the
// sign-in service, never signed in here).
using System;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
	public enum KeyCode { Space, Escape }

	public static class Input
	{
		public static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>(); // pressed for the current frame
		public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 mousePosition;
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static float GetAxis(string axisName) => axes.GetValueOrDefault(axisName);
	}

	public enum RuntimePlatform { LinuxPlayer, WindowsPlayer, OSXPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		public static event Action quitting;

		// the scene is replaced at the end of the frame
		public static void LoadLevel(string name)
		{
			Console.WriteLine("LoadLevel " + name);
			Engine.levelToLoad = name;
		}

		public static void OpenURL(string url) => Console.WriteLine("OpenURL " + url);

		public static void Quit()
		{
			Console.WriteLine("Quit");
			quitting?.Invoke();
		}
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, float> prefs = new Dictionary<string, float>();
		public static bool HasKey(string key) => prefs.ContainsKey(key);
		public static float GetFloat(string key) => prefs.GetValueOrDefault(key);
		public static int GetInt(string key) => (int)GetFloat(key);
		public static void SetFloat(string key, float value) => prefs[key] = value;
		public static void SetInt(string key, int value) => prefs[key] = value;
		public static void DeleteKey(string key) => prefs.Remove(key);
		public static void DeleteAll() => prefs.Clear();
	}

	public static class Resources
	{
		// Assets/Resources/path.mat gives a Material, .wav an AudioClip, named after the file
		public static Object Load(string path)
		{
			string file = Path.Combine(AppContext.BaseDirectory, "Assets", "Resources") + "/" + path;
			Object found = File.Exists(file + ".mat") ? new Material() : File.Exists(file + ".wav") ? new AudioClip() : null;
			if (found != null) found.name = Path.GetFileName(path);
			return found;
		}
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Social
	{
		public static SocialPlatforms.ILocalUser localUser { get; } = new SignedOut();
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { }

		class SignedOut : SocialPlatforms.ILocalUser
		{
			public bool authenticated => false;
		}
	}
}

namespace UnityEngine.SocialPlatforms
{
	public interface ILocalUser
	{
		bool authenticated { get; }
	}
}

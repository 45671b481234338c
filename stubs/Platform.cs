// Stand-in for the Unity engine: input, screen, saved prefs, application, log, and the Android side.
// The Android classes stand in for the device and the native plug-in (ads, leaderboard, rating, quit prompt):
// each call prints one line with the class, method and arguments, and does nothing else.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
	public enum KeyCode { Escape, Space, F, N, LeftArrow, RightArrow }

	/// <summary>The example sets the held keys, the pointer and its position before each frame.</summary>
	public static class Input
	{
		public static HashSet<KeyCode> keys = new HashSet<KeyCode>();
		public static bool touch;
		public static Vector3 mousePosition;
		static HashSet<KeyCode> mPrevKeys = new HashSet<KeyCode>();
		static bool mPrevTouch;

		public static bool GetKey(KeyCode key) => keys.Contains(key);
		public static bool GetKeyDown(KeyCode key) => keys.Contains(key) && !mPrevKeys.Contains(key);
		/// <summary>Only button 0, the touch, is ever pressed.</summary>
		public static bool GetMouseButton(int button) => button == 0 && touch;
		public static bool GetMouseButtonDown(int button) => button == 0 && touch && !mPrevTouch;
		public static bool GetMouseButtonUp(int button) => button == 0 && !touch && mPrevTouch;

		internal static void EndFrame()
		{
			mPrevKeys = new HashSet<KeyCode>(keys);
			mPrevTouch = touch;
		}
	}

	public static class Screen
	{
		public static int width = 1280, height = 720;
	}

	/// <summary>Kept in memory for the run; a missing key reads 0.</summary>
	public static class PlayerPrefs
	{
		internal static Dictionary<string, int> prefs = new Dictionary<string, int>();
		public static int GetInt(string key) => prefs.GetValueOrDefault(key);
		public static void SetInt(string key, int value) => prefs[key] = value;
	}

	public static class Application
	{
		public static int targetFrameRate;
		/// <summary>Loads at the end of the frame.</summary>
		public static void LoadLevel(string name) => Engine.pendingScene = name;
		public static void Quit() => Engine.quit = true;
	}

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public class AndroidJavaObject
	{
		protected string mName;
		public AndroidJavaObject(string name) { mName = name; }
		public override string ToString() => mName;
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }

		public T GetStatic<T>(string fieldName)
		{
			Console.WriteLine($"Android: {mName}.{fieldName}");
			return (T)(object)new AndroidJavaObject(mName + "." + fieldName);
		}

		public void CallStatic(string methodName, params object[] args) =>
			Console.WriteLine($"Android: {mName}.{methodName}({string.Join(", ", args.Select(a => a ?? "null"))})");
	}
}

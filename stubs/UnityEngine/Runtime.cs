// Stand-in for the Unity engine (not Unity's code): input, screen, application, time, player
// preferences, logging and resources, with Unity's names. The example and the tests do the
// player's part through Input.mousePosition, Input.SetMouseButton and Input.touches.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	public static class Input
	{
		public static Vector3 mousePosition;
		// The touches of the next frame; they are cleared when it ends.
		public static Touch[] touches = new Touch[0];
		static readonly bool[] held = new bool[3], down = new bool[3], up = new bool[3];

		public static int touchCount { get { return touches.Length; } }
		public static Touch GetTouch(int index) { return touches[index]; }
		public static bool GetMouseButton(int button) { return held[button]; }
		public static bool GetMouseButtonDown(int button) { return down[button]; }
		public static bool GetMouseButtonUp(int button) { return up[button]; }

		// Presses or releases a mouse button before the next frame.
		public static void SetMouseButton(int button, bool pressed)
		{
			down[button] |= pressed && !held[button];
			up[button] |= !pressed && held[button];
			held[button] = pressed;
		}

		internal static void EndFrame(bool release)
		{
			Array.Clear(down, 0, 3);
			Array.Clear(up, 0, 3);
			if (release)
				Array.Clear(held, 0, 3);
			touches = new Touch[0];
		}
	}

	public static class Screen
	{
		public static int width { get; private set; } = 960;
		public static int height { get; private set; } = 640;

		public static void SetResolution(int width, int height, bool fullscreen)
		{
			Screen.width = width;
			Screen.height = height;
		}
	}

	public enum RuntimePlatform { LinuxPlayer, Android }

	public static class Application
	{
		public static RuntimePlatform platform = RuntimePlatform.LinuxPlayer;
		// The level the host loaded; no scene file is read, so a level asked for by index has no
		// name and one asked for by name has no index.
		public static int loadedLevel;
		public static string loadedLevelName = "";

		public static void LoadLevel(int index)
		{
			loadedLevel = index;
			loadedLevelName = "";
			Debug.Log("LoadLevel " + index);
		}

		public static void LoadLevel(string name)
		{
			loadedLevel = -1;
			loadedLevelName = name;
			Debug.Log("LoadLevel " + name);
		}
	}

	public static class Time
	{
		public static float timeScale = 1;
		public static float deltaTime { get; internal set; }
		public static float time { get { return (float)Host.time; } }
	}

	// Kept in memory for the run.
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		public static int GetInt(string key) { return ints.TryGetValue(key, out int value) ? value : 0; }
		public static void SetInt(string key, int value) { ints[key] = value; }
		public static void Save() { }
		public static void DeleteAll() { ints.Clear(); }
	}

	public static class Debug
	{
		public static void Log(object message) { Console.WriteLine(message ?? "Null"); }
	}

	public static class Resources
	{
		// The art is missing: a blank placeholder texture named by its path.
		public static Object Load(string path, Type systemTypeInstance) { return new Texture { name = path }; }
	}
}

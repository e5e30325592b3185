// Stand-ins for Unity's static services: Time, Application, PlayerPrefs, Input, Screen, Debug,
// Random and Mathf. Application records what was asked so the host's part can read it.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		static double scaledTime;

		public static float timeScale = 1f;

		public static float fixedDeltaTime = 0.02f;

		public static float deltaTime { get; private set; }

		public static float time => (float)scaledTime;

		internal static void Advance(float unscaled)
		{
			deltaTime = unscaled * timeScale;
			scaledTime += deltaTime;
		}

		internal static void Reset()
		{
			scaledTime = 0;
			deltaTime = 0;
			timeScale = 1f;
		}
	}

	public static class Application
	{
		public static int loadedLevel;

		public static string loadedLevelName = "";

		/// <summary>The last level asked for, by index or by name; null while none was.</summary>
		public static object levelRequested;

		public static bool quitRequested;

		public static void LoadLevel(int index)
		{
			levelRequested = index;
			Debug.Log("LoadLevel " + index);
		}

		public static void LoadLevel(string name)
		{
			levelRequested = name;
			Debug.Log("LoadLevel " + name);
		}

		public static AsyncOperation LoadLevelAsync(int index)
		{
			LoadLevel(index);
			return new AsyncOperation();
		}

		public static void Quit()
		{
			quitRequested = true;
		}

		internal static void Reset()
		{
			loadedLevel = 0;
			loadedLevelName = "";
			levelRequested = null;
			quitRequested = false;
		}
	}

	public class AsyncOperation
	{
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		/// <summary>0 for a key that was never set, as in Unity.</summary>
		public static int GetInt(string key)
		{
			return ints.TryGetValue(key, out int value) ? value : 0;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static void DeleteAll()
		{
			ints.Clear();
		}
	}

	public enum KeyCode
	{
		None,
		A,
		D
	}

	public enum TouchPhase
	{
		Began,
		Moved,
		Stationary,
		Ended,
		Canceled
	}

	public struct Touch
	{
		public Vector2 position;
		public TouchPhase phase;
	}

	/// <summary>Input fed by the host's part; it holds for the next frame only.</summary>
	public static class Input
	{
		static readonly List<Touch> touchList = new List<Touch>();
		static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

		public static int touchCount => touchList.Count;

		public static Touch[] touches => touchList.ToArray();

		public static bool GetKeyDown(KeyCode key)
		{
			return keys.Contains(key);
		}

		public static void FeedTouch(Vector2 position, TouchPhase phase)
		{
			touchList.Add(new Touch { position = position, phase = phase });
		}

		public static void FeedKeyDown(KeyCode key)
		{
			keys.Add(key);
		}

		internal static void Clear()
		{
			touchList.Clear();
			keys.Clear();
		}
	}

	public static class Screen
	{
		public static int sleepTimeout;
	}

	public static class Debug
	{
		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Random
	{
		static System.Random generator = new System.Random();

		public static float Range(float min, float max)
		{
			return min + (float)generator.NextDouble() * (max - min);
		}

		/// <summary>The maximum is exclusive, as in Unity.</summary>
		public static int Range(int min, int max)
		{
			return max <= min ? min : generator.Next(min, max);
		}
	}

	public static class Mathf
	{
		public static float Lerp(float a, float b, float t)
		{
			return a + (b - a) * Math.Clamp(t, 0f, 1f);
		}

		public static float Abs(float f)
		{
			return Math.Abs(f);
		}

		public static float Sign(float f)
		{
			return f >= 0f ? 1f : -1f;
		}
	}
}

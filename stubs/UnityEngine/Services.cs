// Stand-in for Unity's static services: Time, PlayerPrefs (kept in memory), Application, Input,
// RenderSettings, Debug, WaitForSeconds and the two attributes the scripts use. Written from what
// the game's scripts and the player call; not Unity's code.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		/// <summary>The frame's length times timeScale, so it is 0 while the game is frozen.</summary>
		public static float deltaTime;
		public static float timeScale = 1;
	}

	public static class PlayerPrefs
	{
		static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

		/// <summary>A missing key reads 0.</summary>
		public static int GetInt(string key)
		{
			int value;
			ints.TryGetValue(key, out value);
			return value;
		}

		public static void SetInt(string key, int value)
		{
			ints[key] = value;
		}

		public static bool HasKey(string key)
		{
			return ints.ContainsKey(key);
		}
	}

	public enum RuntimePlatform { OSXEditor, Android }

	public static class Application
	{
		public static string identifier = "com.parkingstudio.carparking";
		public static string companyName = "Parking Studio";

		/// <summary>The game ships for phones, so it runs as on Android.</summary>
		public static RuntimePlatform platform { get { return RuntimePlatform.Android; } }

		public static int loadedLevel { get { return EngineLoop.loadedLevel; } }

		/// <summary>The new scene replaces the old one at the end of the frame.</summary>
		public static void LoadLevel(int index)
		{
			EngineLoop.pendingLevel = index;
		}

		public static void LoadLevel(string name)
		{
			int index = Array.IndexOf(EngineLoop.sceneNames, name);
			if (index < 0)
				EngineLoop.Log("Scene '" + name + "' is not in the build settings");
			else
				LoadLevel(index);
		}

		public static void OpenURL(string url)
		{
			Console.WriteLine("Opens " + url);
		}
	}

	public enum KeyCode { Space, Q, E }

	public static class Input
	{
		/// <summary>The keys that the player holds down.</summary>
		internal static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();

		/// <summary>The keys that went down since the last frame ended.</summary>
		internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

		/// <summary>The player has no joystick or arrow keys, so every axis rests at 0.</summary>
		public static float GetAxis(string axisName)
		{
			return 0;
		}

		public static bool GetKey(KeyCode key)
		{
			return held.Contains(key);
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return down.Contains(key);
		}
	}

	public static class RenderSettings
	{
		public static Material skybox;
	}

	public static class Debug
	{
		/// <summary>There is no scene view, so nothing is drawn.</summary>
		public static void DrawRay(Vector3 start, Vector3 dir, Color color)
		{
		}
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		/// <summary>Counts scaled time, so it does not run out while timeScale is 0.</summary>
		public WaitForSeconds(float seconds)
		{
			this.seconds = seconds;
		}
	}

	public class AddComponentMenu : Attribute
	{
		public AddComponentMenu(string menuName)
		{
		}
	}

	public class HideInInspector : Attribute
	{
	}
}

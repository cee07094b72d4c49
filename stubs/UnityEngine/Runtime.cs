// Stand-in for the Unity engine: time, input, and what the scripts ask of the host.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Time
	{
		public static float time { get; internal set; }

		public static float deltaTime { get; internal set; }

		public static float timeScale = 1;
	}

	public static class Input
	{
		internal static HashSet<string> s_held = new HashSet<string>();
		internal static HashSet<string> s_heldBefore = new HashSet<string>();
		internal static Dictionary<string, float> s_axes = new Dictionary<string, float>();

		public static bool GetButton(string buttonName) => s_held.Contains(buttonName);

		// Held now and not in the frame before
		public static bool GetButtonDown(string buttonName) => GetButton(buttonName) && !s_heldBefore.Contains(buttonName);

		/// <summary>
		/// A missing name gives 0 in this stub, whereas Unity throws for an axis name not set up in
		/// its input settings.
		/// </summary>
		public static float GetAxis(string axisName) => axisName != null && s_axes.TryGetValue(axisName, out float value) ? value : 0;

		public static float GetAxisRaw(string axisName) => GetAxis(axisName);

		public static bool GetMouseButtonDown(int button) => GetButtonDown("mouse " + button);
	}

	public static class Cursor
	{
		public static bool visible = true;
	}

	public static class Debug
	{
		public static void LogError(object message) => Console.WriteLine(message);
	}

	public static class Application
	{
		public static void Quit() => Engine.quit = true;
	}

	public static class GUI
	{
		public static void Box(Rect position, string text) => Engine.gui.Add(text);
	}

	public class WaitForSeconds
	{
		internal float m_seconds;

		public WaitForSeconds(float seconds)
		{
			m_seconds = seconds;
		}
	}
}

namespace UnityEngine.SceneManagement
{
	public static class SceneManager
	{
		public static void LoadScene(int sceneBuildIndex) => Engine.sceneToLoad = sceneBuildIndex;
	}
}

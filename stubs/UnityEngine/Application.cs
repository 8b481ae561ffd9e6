/*
 * Stands in for the Unity engine: Application, Screen, Time, Debug, Input and the small web and
 * platform helpers. What a person would see of the device (a URL opened, the app quitting) is
 * printed as one line, through Debug.Log.
 */
using System;
using System.Net;

namespace UnityEngine
{
	public enum RuntimePlatform
	{
		OSXEditor,
		OSXPlayer,
		WindowsPlayer,
		WindowsEditor,
		IPhonePlayer,
		Android,
	}

	public enum KeyCode
	{
		None,
		Escape,
	}

	public static class Application
	{
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.Android;
		public static string persistentDataPath { get; set; } = ".";
		public static bool isPlaying { get { return true; } }

		public static void OpenURL(string url)
		{
			Debug.Log("[device] open URL " + url);
		}

		public static void Quit()
		{
			Debug.Log("[device] app quits");
			Host.QuitRequested = true;
		}
	}

	public static class Screen
	{
		public static int width { get; set; } = 640;
		public static int height { get; set; } = 1136;
	}

	public static class Time
	{
		public static float timeScale = 1f;
		public static float deltaTime { get { return 1f / 60f; } }
	}

	public static class Debug
	{
		/// <summary>True on the editor platforms, as in Unity's editor.</summary>
		public static bool isDebugBuild
		{
			get { return Application.platform == RuntimePlatform.OSXEditor || Application.platform == RuntimePlatform.WindowsEditor; }
		}

		public static void Log(object message)
		{
			Console.WriteLine(message);
		}
	}

	public static class Input
	{
		internal static bool Held;
		internal static bool Released;
		internal static KeyCode KeyDown;

		public static Vector3 mousePosition { get; internal set; }

		public static bool GetMouseButton(int button)
		{
			return button == 0 && Held;
		}

		public static bool GetMouseButtonUp(int button)
		{
			return button == 0 && Released;
		}

		public static bool GetKeyDown(KeyCode key)
		{
			return key == KeyDown;
		}
	}

	public class WWW
	{
		public static string EscapeURL(string s)
		{
			return WebUtility.UrlEncode(s);
		}
	}
}

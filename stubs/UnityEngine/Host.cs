/*
 * Stands in for the Unity engine's player loop: the host's part, not Unity's API. It steps one
 * frame (Start once, then Update for every active behaviour, then coroutines), drives the mouse
 * and keys, sends pause, resume and quit to every behaviour, adds resource folders, and clears the
 * scene and those folders for tests.
 */
using System.Collections.Generic;

namespace UnityEngine
{
	public static class Host
	{
		/// <summary>Set when the game calls Application.Quit.</summary>
		public static bool QuitRequested;

		public static void Step()
		{
			foreach (MonoBehaviour behaviour in MonoBehaviour.All.ToArray())
			{
				if (behaviour.Runs && !behaviour.Started)
				{
					behaviour.Started = true;
					behaviour.Send("Start");
				}
				if (behaviour.Runs)
					behaviour.Send("Update");
			}
			foreach (MonoBehaviour behaviour in MonoBehaviour.All.ToArray())
				behaviour.RunRoutines();
			MonoBehaviour.All.RemoveAll(b => b.destroyed);
			Input.Released = false;
			Input.KeyDown = KeyCode.None;
		}

		/// <summary>Puts the mouse at a screen point, (0, 0) being the bottom left.</summary>
		public static void MoveMouse(float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
		}

		public static void PressMouse()
		{
			Input.Held = true;
		}

		public static void ReleaseMouse()
		{
			Input.Held = false;
			Input.Released = true;
		}

		/// <summary>Holds a key down for the next frame.</summary>
		public static void PressKey(KeyCode key)
		{
			Input.KeyDown = key;
		}

		public static void SendPause(bool paused)
		{
			foreach (MonoBehaviour behaviour in MonoBehaviour.All.ToArray())
				behaviour.Send("OnApplicationPause", paused);
		}

		public static void SendQuit()
		{
			foreach (MonoBehaviour behaviour in MonoBehaviour.All.ToArray())
				behaviour.Send("OnApplicationQuit");
		}

		/// <summary>A folder searched by Resources.Load before the program's own Resources.</summary>
		public static void AddResourceFolder(string folder)
		{
			Resources.Folders.Insert(0, folder);
		}

		/// <summary>Empties the scene and the added resource folders.</summary>
		public static void ClearScene()
		{
			Resources.Folders.Clear();
			foreach (GameObject root in GameObject.Roots.ToArray())
				root.DestroyTree(true);
			MonoBehaviour.All.Clear();
			Input.Held = Input.Released = false;
			Input.KeyDown = KeyCode.None;
			Time.timeScale = 1;
			QuitRequested = false;
		}
	}
}

/*
 * The host's part: what the Unity player does. It creates the boot object with the game's
 * SystemScene and runs the frame loop, reading one command a line from standard input until quit
 * or the end of input. See README.md for the commands and options.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;

static class Program
{
	/// <summary>
	/// A drag moves the pointer in this many equal steps, one frame each; with the press frame and
	/// the release frame a drag takes 7 frames.
	/// </summary>
	const int DragFrames = 5;

	static int Main(string[] args)
	{
		Application.persistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "escape-game-player");
		// "--platform" and "--data" each take the next argument as their value; every other
		// argument is added as a resource folder, by its full path.
		for (int i = 0; i < args.Length; i++)
		{
			if (args[i] == "--platform")
				Application.platform = Enum.Parse<RuntimePlatform>(args[++i]);
			else if (args[i] == "--data")
				Application.persistentDataPath = args[++i];
			else
				Host.AddResourceFolder(Path.GetFullPath(args[i]));
		}
		// The data folder is made before the boot object exists, so it is there when the save is
		// first read.
		Directory.CreateDirectory(Application.persistentDataPath);

		SystemScene system = new GameObject("SystemScene").AddComponent<SystemScene>();
		string line;
		while (!Host.QuitRequested && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
			// A word that does not parse as a float becomes 0, so "click 10 x" gives the numbers
			// 10 and 0.
			float[] numbers = words.Skip(1).Select(w => float.TryParse(w, out float n) ? n : 0).ToArray();
			if (words.Length == 0)
				continue;
			switch (words[0])
			{
				case "click":
					// The press and the release land on separate frames, so a click takes two
					// frames.
					Host.MoveMouse(numbers[0], numbers[1]);
					Host.PressMouse();
					Host.Step();
					Host.ReleaseMouse();
					Host.Step();
					break;
				case "drag":
					Host.MoveMouse(numbers[0], numbers[1]);
					Host.PressMouse();
					Host.Step();
					for (int f = 1; f <= DragFrames; f++)
					{
						// Step f of 5 is at f/5 of the way, so "drag 0 0 100 0" moves to x = 20,
						// 40, 60, 80 and 100.
						Host.MoveMouse(numbers[0] + (numbers[2] - numbers[0]) * f / DragFrames, numbers[1] + (numbers[3] - numbers[1]) * f / DragFrames);
						Host.Step();
					}
					Host.ReleaseMouse();
					Host.Step();
					break;
				case "back":
					Host.PressKey(KeyCode.Escape);
					Host.Step();
					break;
				case "wait":
					// The float count is compared with an int counter, so "wait 2.5" steps 3
					// frames (0, 1, 2); it stops early once quit is requested.
					for (int f = 0; f < numbers[0] && !Host.QuitRequested; f++)
						Host.Step();
					break;
				// Pause and resume send the message without stepping a frame.
				case "pause":
					Host.SendPause(true);
					break;
				case "resume":
					Host.SendPause(false);
					break;
				case "look":
					look(system);
					break;
				case "quit":
					// The loop test then ends the loop before another line is read.
					Host.QuitRequested = true;
					break;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
		// Reached both on quit and at end of input, so the game always gets the quit message
		// before the program exits.
		Host.SendQuit();
		return 0;
	}

	/// <summary>
	/// Prints the scene, each ssae that shows and each text.
	/// </summary>
	static void look(SystemScene system)
	{
		Console.WriteLine("scene " + system.CurrentSceneName);
		foreach (Script_SpriteStudio_Root ssae in GameObject.Find("PositionAdjust").GetComponentsInChildren<Script_SpriteStudio_Root>())
		{
			// Force-hidden ssaes are skipped; an ssae with no animations prints an empty anime
			// name.
			if (ssae.FlagHideForce)
				continue;
			string anime = ssae.animations.Length == 0 ? string.Empty : ssae.animations[ssae.AnimationNo].name;
			string state = ssae.StatusIsPlaying ? (ssae.StatusIsPausing ? "paused" : "playing") : "stopped";
			// The hidden parts are sorted so the output does not depend on their stored order.
			string hidden = ssae.HiddenParts.Count == 0 ? string.Empty : " hidden: " + string.Join(" ", ssae.HiddenParts.OrderBy(p => p));
			string textures = ssae.Textures.Count == 0 ? string.Empty : " textures: " + string.Join(" ", ssae.Textures.Values.Select(t => t == null ? "none" : t.name));
			Console.WriteLine("ssae " + ssae.name + " anime=" + anime + " frame=" + ssae.FrameNoNow + " " + state + hidden + textures);
		}
		// Texts under the SystemScene object, such as the DebugDisplay text, are printed too, but
		// only while active, because GetComponentsInChildren skips inactive objects by default.
		foreach (GameObject root in new[] { GameObject.Find("PositionAdjust"), system.gameObject })
		{
			foreach (TextMesh text in root.GetComponentsInChildren<TextMesh>())
				Console.WriteLine("text \"" + text.text.Replace("\n", " | ") + "\"");
		}
	}
}

// The start: plays the engine's part. It loads the first scene, LoadGame, then reads commands from
// standard input until "quit", the end of input or Application.Quit():
//   tap PATH      a touch on the UIButton at PATH (a path from the scene's roots)
//   back          the Android back key
//   touch         a touch on the screen
//   wait SECONDS  lets the game run that long
//   show PATH     the objects under PATH, active or not, and their texts
// Each of tap, back and touch then runs half a second of frames. What Debug.Log prints and each
// scene that loads are printed.
using System;
using System.Globalization;
using UnityEngine;

internal static class Program
{
	private static void Main()
	{
		Host.Start(typeof(LoadGame).Assembly, "LoadGame");
		string line;
		while (!Host.HasQuit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			string argument = words.Length > 1 ? words[1].Trim() : string.Empty;
			switch (words[0])
			{
				case "":
					break;
				case "quit":
					return;
				case "tap":
					if (!Host.Tap(argument))
						Console.WriteLine("no button reacts at " + argument);
					Host.Run(0.5f);
					break;
				case "back":
					Host.Back();
					Host.Run(0.5f);
					break;
				case "touch":
					Host.Touch();
					Host.Run(0.5f);
					break;
				case "wait":
					Host.Run(float.Parse(argument, CultureInfo.InvariantCulture));
					break;
				case "show":
					GameObject target = Host.Find(argument);
					if (target == null)
						Console.WriteLine("nothing at " + argument);
					else
						Show(target.transform, string.Empty);
					break;
				default:
					Console.WriteLine("unknown command: " + words[0]);
					break;
			}
		}
	}

	private static void Show(Transform node, string indent)
	{
		SpriteText text = node.GetComponent<SpriteText>();
		Console.WriteLine(indent + node.name + (node.gameObject.activeSelf ? string.Empty : " (inactive)") + (text == null ? string.Empty : " \"" + text.Text + "\""));
		foreach (Transform child in node)
			Show(child, indent + "  ");
	}
}

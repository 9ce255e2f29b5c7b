// Stand-in for the engine's Application: scene loading (at the end of the frame), quitting, the
// device's network and the folder for saved data.
using System;
using System.IO;

namespace UnityEngine
{
	public static class Application
	{
		public static string loadedLevelName { get; internal set; }

		public static NetworkReachability internetReachability
		{
			get { return Host.InternetReachability; }
		}

		public static string persistentDataPath
		{
			get { return Path.Combine(AppContext.BaseDirectory, "persistent"); }
		}

		public static void LoadLevel(string name)
		{
			Host.RequestScene(name);
		}

		public static void Quit()
		{
			Host.HasQuit = true;
		}
	}
}

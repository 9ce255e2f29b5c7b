using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// The base of every test: a new player (a fresh prefs file) and the Globals no fight has left;
/// then the engine stand-in plays a scene as the game does: frames, taps and the back key.
/// </summary>
public abstract class Play
{
	protected Play()
	{
		PlayerPrefs.Open(Path.Combine(Path.GetTempPath(), Path.GetRandomFileName()));
		Globals.FightCategory = eFightCategory.NONE;
		Globals.FightResult = eFightResult.NONE;
		Globals.CheatEnabled = false;
		Globals.IsLDDevice = false;
		Globals.FightCountInSession = 0;
		Random.InitState(1);
	}

	protected static MenuController Menu
	{
		get { return Host.Find("Menu/MenuController").GetComponent<MenuController>(); }
	}

	/// <summary>The squads a fight is set up with: one robot a side.</summary>
	protected static void Squads(string player, string opponent)
	{
		Globals.PlayerSquad.Clear();
		Globals.OpponentSquad.Clear();
		Globals.PlayerSquad.Add(new RobotInfo(player, 7000, 470, 890, 5, 100));
		Globals.OpponentSquad.Add(new RobotInfo(opponent, 6500, 450, 900, 5, 110));
	}

	/// <summary>Starts the game from its first scene and lets it reach the menu.</summary>
	protected static void StartGame()
	{
		Load("LoadGame");
		Run(3f);
	}

	protected static void Load(string scene)
	{
		Host.Start(typeof(MenuController).Assembly, scene);
	}

	protected static void Run(float seconds)
	{
		Host.Run(seconds);
		Assert.Empty(Host.Errors);
	}

	protected static void Tap(string path)
	{
		Assert.True(Host.Tap(path), "no button reacts at " + path);
		Run(0.5f);
	}

	protected static void Back()
	{
		Host.Back();
		Run(0.5f);
	}

	protected static GameObject Find(string path)
	{
		return Host.Find(path);
	}

	protected static T Find<T>(string path)
	{
		return Host.Find(path).GetComponent<T>();
	}

	protected static string Text(string path)
	{
		return Find<SpriteText>(path).Text;
	}
}

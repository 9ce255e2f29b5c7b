/*
 * Drives the fight arena: the tutorial start, low-detail scene names, and the pause screen with
 * its resume, help, restart, exit and cheat buttons. Most tests enter an event fight through
 * EnterFight and then act on the pause screen's bottom-bar buttons. Pausing sets Time.timeScale to
 * 0 and turns off multi-touch, and resuming puts both back. Results are read from scene objects,
 * static globals and the Host log.
 */
using UnityEngine;
using Xunit;

public class ArenaTests : Play
{
	/// <summary>
	/// Path prefix shared by every pause-screen button in these tests.
	/// </summary>
	private const string Bar = "PauseScreen/BC/bottom_bar/";

	private static PauseScreen Pause
	{
		get { return Find<PauseScreen>("PauseScreen"); }
	}

	/// <summary>
	/// Sets the fight category and the squads before loading the arena, gives the scene 0.1 s to
	/// start, then opens the pause screen and runs 0.5 s so its showing finishes.
	/// </summary>
	private static void EnterFight(eFightCategory category)
	{
		Globals.FightCategory = category;
		Squads("stag", "bolt");
		Load("special_event_arena_ld");
		Run(0.1f);
		Pause.ShowScreen();
		Run(0.5f);
	}

	[Fact]
	public void AnUnfinishedTutorialAtTheGarageStageStartsTheScriptedFight()
	{
		// At this tutorial stage, loading LoadGame goes straight into the scripted fight with the
		// tutorial AI file and its ±400 level points.
		PlayerPrefs.SetInt("FTUEStage", (int)eFTUE_STAGE.RACE_GARAGE);
		Load("LoadGame");
		Run(0.2f);

		Assert.Equal("special_event_arena_ld", Application.loadedLevelName);
		Assert.Equal(eFightType.KO, Globals.FightType);
		Assert.Equal(eFightCategory.TUTORIAL_FIGHT, Globals.FightCategory);
		Assert.Equal("tutorial", Globals.AIParameters.AIFile);
		Assert.Equal(400, Globals.AIParameters.SmartLevelUpPoints);
		Assert.Equal(-400, Globals.AIParameters.SmartLevelDownPoints);
		Assert.Equal("coyote_se", Find<SquadManager>("PlayerSquad").ActiveSquadMember.name);
		// "OpponentSqaud" is spelled as the scene object's name.
		Assert.Equal("cleaver_se", Find<SquadManager>("OpponentSqaud").ActiveSquadMember.name);
		Assert.Equal(7000f, Find<SquadManager>("OpponentSqaud").ActiveSquadMember.HealthMgr.Health);
	}

	[Fact]
	public void LoadingAddsTheLowDetailSuffixOnceOnALowDetailDevice()
	{
		// On a low-detail device "_ld" is added to the next level's name, and grade1_garage_ld has
		// no layout, so the game stays on Loading and logs an error.
		Globals.IsLDDevice = true;
		LoadLevel.NextLevel = "grade1_garage";
		Load("Loading");
		Run(0.2f);
		Assert.Equal("Loading", Application.loadedLevelName);
		Assert.Contains("Error: scene 'grade1_garage_ld' couldn't be loaded: it has no layout file", Host.Logs);

		// A name that already ends in "_ld" is loaded as it is, with no second suffix.
		LoadLevel.NextLevel = "special_event_arena_ld";
		Load("Loading");
		Run(0.2f);
		Assert.Equal("special_event_arena_ld", Application.loadedLevelName);
	}

	[Fact]
	public void PauseStopsTimeAndResumeRestoresItAndFadesOut()
	{
		EnterFight(eFightCategory.EVENT_FIGHT);
		Assert.Equal(0f, Time.timeScale);
		Assert.True(Find<UIManager>("UIManager").disableMultiTouch);

		// Tapping the backdrop resumes: time runs at 1 again, multi-touch is back and the pause
		// screen is hidden.
		Tap("PauseScreen/MC/trans");
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Find<UIManager>("UIManager").disableMultiTouch);
		Assert.False(Find("PauseScreen").activeSelf);

		Pause.ShowScreen();
		// Back resumes the same way as the backdrop.
		Back();
		Assert.Equal(1f, Time.timeScale);
		Assert.False(Find("PauseScreen").activeSelf);
	}

	[Fact]
	public void BackHidesTheHelpBeforeThePause()
	{
		EnterFight(eFightCategory.EVENT_FIGHT);
		Tap(Bar + "help_button");
		Assert.True(Find("InGameHelp").activeSelf);

		// Back closes only the help first; the pause screen stays and time stays stopped at 0.
		Back();
		Assert.False(Find("InGameHelp").activeSelf);
		Assert.True(Find("PauseScreen").activeSelf);
		Assert.Equal(0f, Time.timeScale);
	}

	[Fact]
	public void RestartGoesThroughLoadingBackToTheSameArena()
	{
		EnterFight(eFightCategory.EVENT_FIGHT);
		// Restart first marks both fighters not ready and shows the fade, before any scene change.
		Tap(Bar + "restart_button");
		Assert.False(Find<SquadManager>("PlayerSquad").ActiveSquadMember.IsReadyToFight);
		Assert.False(Find<SquadManager>("OpponentSqaud").ActiveSquadMember.IsReadyToFight);
		Assert.True(Find("NotificationManager/fade").activeSelf);

		// After 0.6 s the game has passed through Loading and is back in the same arena, which is
		// still the next level.
		Run(0.6f);
		Assert.Contains("Loaded scene Loading", Host.Logs);
		Assert.Equal("special_event_arena_ld", Application.loadedLevelName);
		Assert.Equal("special_event_arena_ld", LoadLevel.NextLevel);
	}

	[Fact]
	public void ExitClearsTheFightAndReturnsToTheGarageWithTheMusicStopped()
	{
		// Marking the player NPC as already shown keeps the support character out of this flow.
		NPCManager.doneShowingPlayerNPC = true;
		StartGame();
		AudioSource music = Find<AudioSource>("AudioManager/amtag_BGMusic");
		Assert.True(music.isPlaying);
		PlayerPrefs.SetInt("HealthBuff", 2);
		// A sound entry, a result and a health buff are planted so the exit can be seen clearing
		// each of them.
		FightSFXHelper.roboFightSfxDict["hit"] = new AudioClip();
		Globals.FightResult = eFightResult.WIN;
		LoadLevel.NextLevel = "special_event_arena_ld";
		Application.LoadLevel("Loading");
		Run(0.2f);
		Pause.ShowScreen();

		// Exit clears the sounds, the result and the buffs at once; the return to the garage and
		// the stopped music come after 0.7 s.
		Tap(Bar + "exit_button");
		Assert.Empty(FightSFXHelper.roboFightSfxDict);
		Assert.Equal(eFightResult.NONE, Globals.FightResult);
		Assert.Equal(0, BuffManager.Instance.NumberHealthBuff);
		Run(0.7f);
		Assert.Equal("grade1_garage", Application.loadedLevelName);
		Assert.False(music.isPlaying);
	}

	[Fact]
	public void WithCheatsTheEmptyButtonsEndTheFight()
	{
		Globals.CheatEnabled = true;
		EnterFight(eFightCategory.EVENT_FIGHT);
		// With cheats on, empty1 kills the opponent and unpauses, while the player's fighter keeps
		// an empty state.
		Tap(Bar + "empty1");
		SquadMember opponent = Find<SquadManager>("OpponentSqaud").ActiveSquadMember;
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(0f, opponent.HealthMgr.Health);
		Assert.Equal("death", opponent.State);
		Assert.Equal(string.Empty, Find<SquadManager>("PlayerSquad").ActiveSquadMember.State);
	}

	[Fact]
	public void TheExitButtonIsOffInATutorialFight()
	{
		EnterFight(eFightCategory.TUTORIAL_FIGHT);
		// Host.Tap reports false for the exit button in a tutorial fight.
		Assert.False(Host.Tap(Bar + "exit_button"));
	}
}

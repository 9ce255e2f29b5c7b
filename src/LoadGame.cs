/*
 * Starts the game from its first scene. It shows the loader, refreshes the FTUE state, and then
 * goes one of two ways. In the garage-race tutorial stage it sets global fight settings and squads
 * for a scripted one-on-one fight and loads the arena. Otherwise it loads the garage scene
 * asynchronously.
 */
using UnityEngine;
using UnityEngine.SceneManagement;


using GameAnalyticsSDK;

public class LoadGame : MenuBaseScreen
{
	private const string KEY_GAME_PLAYED_BEFORE = "IsGamePlayed";
	
	AsyncOperation ao;

	public GameObject	m_loaderObject;
	public GameObject	m_firstTimeMenu;
	
	#region Unity Functions
	private void Awake()
	{}
	
	private void Start()
	{
	    Invoke("LoadLevel", 0f);
	}
	#endregion

	#region Other Functions
	private void LoadLevel()
	{   
        m_loaderObject.SetActive(true);
		
		// This must run before the stage check below, because the choice between the tutorial and
		// the garage depends on the refreshed stage.
		FTUE.Instance.CheckVersionFTUE();

        var currLevelName = string.Empty;

        if (FTUE.Instance.CurrentStageFTUE == eFTUE_STAGE.RACE_GARAGE)
        {
            LoadTutorialFight();
        }
        else
        {
            currLevelName = "grade1_garage";

            if (Globals.IsLDDevice)
            {
                // For example, "grade1_garage" becomes "grade1_garage_ld" on LD devices.
                currLevelName += "_ld";
            }

            ao = SceneManager.LoadSceneAsync(currLevelName);
        }
        
    }

    private void LoadTutorialFight()
    {
        Globals.FightType = eFightType.KO;
        Globals.FightCategory = eFightCategory.TUTORIAL_FIGHT;
        Globals.AIParameters.AIFile = "tutorial";
        Globals.AIParameters.SmartLevelUpPoints = 400;
        Globals.AIParameters.SmartLevelDownPoints = -400;

        // Both squads are cleared first so that each holds exactly the one tutorial robot.
        Globals.PlayerSquad.Clear();
        Globals.OpponentSquad.Clear();

		Globals.PlayerSquad.Add(new RobotInfo("coyote_se", 7000, 470, 890, 5, 100));
		Globals.OpponentSquad.Add(new RobotInfo("cleaver_se", 7000, 470, 890, 5, 100));
		
        Application.LoadLevel("special_event_arena_ld");
    }

    #endregion
}

using UnityEngine;

public class PauseScreen : PopupBase, IMenuScreen
{
	//--------------------------------------------------
	// Private Member Variables
	//--------------------------------------------------
	
	public InGameHelp m_inGameHelpScreen;

    //Button 
    private UIButton m_trans;
    private UIButton m_resumeButton;
    private UIButton m_restartButton;
    private UIButton m_helpButton;
	private UIButton m_exitButton;

	//--------------------------------------------------
	
	private NotificationManager m_notiMgr;
	
	private float m_timeScaleBeforePause;
    //manager
    private UIManager UIMgr;

	SquadManager m_playerSM = null;
	SquadManager m_opponentSM = null;
	

	//--------------------------------------------------
	// Functions
	//--------------------------------------------------
	
	public PauseScreen() {}
	
	//--------------------------------------------------
	
	void Awake()
	{
		base.Awake();
		GetAllHandler(); 
	}
	
	//--------------------------------------------------
	
	void Start()
	{
		base.Start();
		
		m_playerSM = GameObject.Find("PlayerSquad").GetComponent<SquadManager>();
		m_opponentSM = GameObject.Find("OpponentSqaud").GetComponent<SquadManager>();
	}
	
	//--------------------------------------------------
	
	void Update()
	{
		base.Update();
		
#if UNITY_ANDROID
		// Back key processing for Android Phones
		if (Input.GetKeyDown(KeyCode.Escape)) 
		{
			ProcessBackButton();
			return;
		}
#endif
	}
	
	//for the back button on Android phones:
	private void ProcessBackButton()
	{
		if(UISFXHelper.uiSfxDict.Count>0)
			AudioManager.PlayClip( UISFXHelper.uiSfxDict["_UI_HOME_EXIT"], Globals.SFXVol, false, "amtag_SFX");
		
		if (m_inGameHelpScreen.gameObject.activeSelf)
			m_inGameHelpScreen.HideScreen();
		else
			ResumeButtonDelegate( null );
	}
	
	//--------------------------------------------------
	
	public void GetAllHandler()
	{
		base.GetAllHandler();
		
		UIMgr = GameObject.Find("UIManager").GetComponent<UIManager> ();

        m_trans = transform.Find("MC/trans").GetComponent<UIButton>();

        m_resumeButton = transform.Find("BC/bottom_bar/resume_button").GetComponent<UIButton>();
        m_restartButton = transform.Find("BC/bottom_bar/restart_button").GetComponent<UIButton>();
        m_helpButton = transform.Find("BC/bottom_bar/help_button").GetComponent<UIButton>();
        m_exitButton = transform.Find("BC/bottom_bar/exit_button").GetComponent<UIButton>();
		
		m_notiMgr = GameObject.Find("NotificationManager").GetComponent<NotificationManager>();
		
		m_trans.SetValueChangedDelegate( ResumeButtonDelegate );
        m_resumeButton.SetValueChangedDelegate(ResumeButtonDelegate);
        m_restartButton.SetValueChangedDelegate(RestartButtonDelegate);
        m_helpButton.SetValueChangedDelegate(HelpButtonDelegate);
        m_exitButton.SetValueChangedDelegate(ExitButtonDelegate);
		
		if(Globals.CheatEnabled )
		{
			transform.Find("BC/bottom_bar/empty1").GetComponent<UIButton>().SetValueChangedDelegate(YouWinDelegate);
			transform.Find("BC/bottom_bar/empty2").GetComponent<UIButton>().SetValueChangedDelegate(YouLoseDelegate);
		}
    }

    //--------------------------------------------------

    public void ShowScreen(bool immidiate = false)
    {
        base.ShowScreen(immidiate);
		
		m_timeScaleBeforePause = Time.timeScale;
		
		Time.timeScale = 0;

        UIMgr.disableMultiTouch = true;
		
		if( Globals.FightCategory == eFightCategory.TUTORIAL_FIGHT || Globals.FightCategory == eFightCategory.PvP_FIGHT )//In Tutorial and PvP fights, we will disable exit button in Pause Screen
			m_exitButton.controlIsEnabled = false;
    }

	//--------------------------------------------------

    public bool HideScreen(bool immidiate = false)
    {
        base.HideScreen(immidiate);
		
		if( m_timeScaleBeforePause != 0 )
			Time.timeScale = m_timeScaleBeforePause;
		else
			Time.timeScale = 1;
		
		return true;
    }

	//--------------------------------------------------

	public void UpdateScreen()
	{
		base.UpdateScreen();
	}
	//--------------------------------------------------

	public string BackScreenName()
	{
		base.BackScreenName();
		return string.Empty;
	}
	
	//--------------------------------------------------
	//--------------------------------------------------
	
	void ResumeButtonDelegate(IUIObject obj)
	{
		if(UISFXHelper.uiSfxDict.Count>0)
			AudioManager.PlayClip( UISFXHelper.uiSfxDict["_UI_BUTTON_TAP_QUICK"], Globals.SFXVol, false, "amtag_SFX");
		//Until now, the update of SFX volume is not really applied in the game fight.
		if(Globals.SFXVol!=0)
			AudioManager.UpdateVolumeForTag("amtag_ability_sfx", Globals.SFXVol);
		
		HideScreen();
		UIMgr.disableMultiTouch = false;
	}
	
	void RestartButtonDelegate(IUIObject obj) 
	{
		if(UISFXHelper.uiSfxDict.Count>0)
			AudioManager.PlayClip( UISFXHelper.uiSfxDict["_UI_BUTTON_TAP_QUICK"], Globals.SFXVol, false, "amtag_SFX");
		
		m_playerSM.ActiveSquadMember.IsReadyToFight = false;
		m_opponentSM.ActiveSquadMember.IsReadyToFight = false;
		
		HideScreen();
		
		m_notiMgr.FadeIn(false);
		
		Invoke ("RestartLevel", 1.0f);
	}
	
	void HelpButtonDelegate(IUIObject obj) 
	{
		if(UISFXHelper.uiSfxDict.Count>0)
			AudioManager.PlayClip( UISFXHelper.uiSfxDict["_UI_BUTTON_TAP_QUICK"], Globals.SFXVol, false, "amtag_SFX");
        m_inGameHelpScreen.ShowScreen();
	}
	
	void ExitButtonDelegate(IUIObject obj) 
	{
       if(UISFXHelper.uiSfxDict.Count>0)
			AudioManager.PlayClip( UISFXHelper.uiSfxDict["_UI_BUTTON_TAP_QUICK"], Globals.SFXVol, false, "amtag_SFX");

        if(FightSFXHelper.roboFightSfxDict.Count>0)
			FightSFXHelper.roboFightSfxDict.Clear();
		Resources.UnloadUnusedAssets();
		System.GC.Collect();
	
		ResetGameDataWhenExit();
		
		HideScreen();
		m_notiMgr.FadeIn(false);
		
		Invoke("LoadNextLevel", 1.0f);
	}
	
	void LoadNextLevel()
	{
		if(AudioManager.acBGMusic != null)
			AudioManager.StopAllInstancesWithClip(AudioManager.acBGMusic.name);
		LoadLevel.NextLevel = "grade1_garage";
		Application.LoadLevel("Loading");
	}
	
	void ResetGameDataWhenExit()
	{
		Globals.FightResult = eFightResult.NONE;
		BuffManager.Instance.ResetAllBuffs();
	}
	
	void RestartLevel()
	{
		LoadLevel.NextLevel = Application.loadedLevelName;
		Application.LoadLevel("Loading");
	}
	
	void YouWinDelegate(IUIObject obj) 
	{
		ResumeButtonDelegate(obj);
		m_opponentSM.ActiveSquadMember.HealthMgr.ReduceHealth(m_opponentSM.ActiveSquadMember.HealthMgr.Health);
		m_opponentSM.ActiveSquadMember.SetState("death", 0.1f);
	}
	
	void YouLoseDelegate(IUIObject obj) 
	{
		ResumeButtonDelegate(obj);
		m_playerSM.ActiveSquadMember.HealthMgr.ReduceHealth(m_playerSM.ActiveSquadMember.HealthMgr.Health);
		m_playerSM.ActiveSquadMember.SetState("death", 0.1f);
	}
}

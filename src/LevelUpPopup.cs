/*
 * Runs the level-up popup. ShowScreen fills in the new level and the gem reward, takes XPManager's
 * combined reward, sets the unlock label, hides six content rows and starts the ShowItems
 * coroutine. ShowItems credits the gems, then reveals the rows one by one and plays the gem
 * effect. In early FTUE stages both close controls are disabled when the popup opens, and the
 * close button is turned back on once the reveal finishes. The close button and the background
 * trans button share one close handler.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LevelUpPopup : PopupBase, IMenuScreen
{
	/// <summary>
	/// Opening the popup disables both close controls while the FTUE stage is at or below this
	/// value.
	/// </summary>
	private const int c_lockButtonsMaxFTUEStage = 3;
	/// <summary>
	/// At the end of the reveal, the arrow is shown and the close button is re-enabled while the
	/// FTUE stage is at or below this value.
	/// </summary>
	private const int c_unlockCloseMaxFTUEStage = 4;
	
	private int m_shareReward;
	
	private UIButton		m_trans;
	private UIButton 		m_closeButton;
	private GameObject      m_line1;
    private GameObject      m_line2;
    private GameObject      m_line3;
    private GameObject      m_line4;
    private GameObject      m_line5;
    private GameObject      m_line6;
    private SpriteText		m_new_LevelNumber;
	private UIScrollList	m_levelNumbers;
	private SpriteText      m_stLevelUpReward;
    private SpriteText      m_stUnlockContent;
    private GameObject      m_continueArrow;
    private ParticleSystem  m_gemCollectionVFX;
    
    private int m_reward;
	
	#region Unity Functions
	private void Awake()
	{
		base.Awake();
		// Runs in Awake so every child reference and button delegate is resolved before ShowScreen
		// uses them.
		GetAllHandler();
	}

	private void Start()
	{
		base.Start();
	}
	
	private void Update()
	{
		base.Update();
	}
	#endregion
	
	#region Other Functions
	public void GetAllHandler()
	{
		base.GetAllHandler();

        //Get continue arrow game object
        m_continueArrow = transform.Find("level_up/arrow").gameObject;

        //GetButtonHandlers
        m_trans			= transform.Find("level_up/bg/trans").GetComponent<UIButton>();
		m_closeButton	= transform.Find("level_up/bg/close_button").GetComponent<UIButton>();

        //Spritetext		   
		m_line1    		= transform.Find("level_up/level_up_1_text").gameObject;
        m_line2         = transform.Find("level_up/level_up_2_text").gameObject;
        m_line3         = transform.Find("level_up/level_up_tag").gameObject;
        m_line4         = transform.Find("level_up/level_up_reward_text").gameObject;
        m_line5         = transform.Find("level_up/level_up_reward").gameObject;
        m_line6         = transform.Find("level_up/unlock_content").gameObject;
        m_new_LevelNumber	= transform.Find("level_up/level_up_tag/level_numbers/level_number").GetComponent<SpriteText>();
		m_levelNumbers	= transform.Find("level_up/level_up_tag/level_numbers").GetComponent<UIScrollList>();
        m_stLevelUpReward = transform.Find("level_up/level_up_reward").GetComponent<SpriteText>();
        m_stUnlockContent= transform.Find("level_up/unlock_content").GetComponent<SpriteText>();
        m_gemCollectionVFX = transform.Find("level_up/level_up_reward/GemCollectionVFX").GetComponent<ParticleSystem>();

        //Button Events
        m_trans.SetValueChangedDelegate(CloseButtonDelegate);
		m_closeButton.SetValueChangedDelegate(CloseButtonDelegate);
	}
	
	public void ShowScreen(bool immidiate = false)
	{
        //Play the sound
        if (UISFXHelper.uiSfxDict.Count > 0)
        {
            AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_MENU"],
             Globals.SFXVol, false, "amtag_SFX");
        }

        base.ShowScreen(immidiate);
        m_continueArrow.SetActive(false);

        // For example, at stage 2 both controls are locked here. At stage 4 nothing is locked
        // here, but ShowItems still shows the arrow and enables the close button at the end.
        if (!FTUE.Instance.IsFTUEComplete && (int)FTUE.Instance.CurrentStageFTUE <= c_lockButtonsMaxFTUEStage)
        {
            ButtonControl(false);
        }

        m_new_LevelNumber.Text = XPManager.Instance.CurrentLevel.ToString();

        m_reward = XPManager.Instance.CombineReward;
        // The pending reward is cleared once it has been read, so it is granted only once. Opening
        // the popup again before new XP builds up shows and adds zero.
        XPManager.Instance.CombineReward = 0;

        m_stLevelUpReward.Text = "‰" + m_reward;

        //Calculate the Free Gem Share Reward.
        m_shareReward = FreeGemsManager.Instance.GetRewardAmount(eShareRewardType.LEVEL_UP);        
        // The multiplier is the progression level divided by 15 (integer division), held between 1
        // and 4. Level 10 gives 0, raised to 1; level 45 gives 3; level 90 gives 6, capped at 4.
        m_shareReward *= Mathf.Clamp(PlayerProgression.Instance.CurrentProgressionLevel / 15, 1, 4);

        if(XPManager.Instance.UnlockContent == string.Empty)
        {
            m_stUnlockContent.Text = string.Empty;
        }
        else
        {
            // Only the "robots" value sets a text. Any other non-empty value leaves the label as
            // it was, though the garage status is still updated.
            if (XPManager.Instance.UnlockContent == "robots")
            {
                m_stUnlockContent.Text = GetTextById("unlock_content_robots");
            }

             MenuControllerObject.GarageScreenObject.UpdateNewContentStatus();
        }

        // Hide the items initially
        m_line1.SetActive(false);
        m_line2.SetActive(false);
        m_line3.SetActive(false);
        m_line4.SetActive(false);
        m_line5.SetActive(false);
        m_line6.SetActive(false);

        // The coroutine is started by name so that StopCoroutine("ShowItems") in HideScreen can
        // stop it.
        StartCoroutine("ShowItems", 1);
	}
	
	public void ButtonControl(bool enable)
	{
		m_closeButton.controlIsEnabled = enable;    
		m_trans.controlIsEnabled = enable;
    }
	
	public bool HideScreen(bool immidiate = false)
	{
        base.HideScreen(immidiate);
        // Stopping the coroutine halts the reveal midway. The gems are already credited, because
        // that happens before the coroutine's first yield.
        StopCoroutine("ShowItems");
        return true;
	}
	
	public void UpdateScreen()
	{
		base.UpdateScreen();
	}  
	
	public string BackScreenName()
	{
		return string.Empty;
	}

    IEnumerator ShowItems()
    {
        // Add the gems immediately (in case the user exits the app, so that he doesnt have to do this again)
        UserData.Instance.BalanceCurrency.AddGems(m_reward);
        CustomAnalytics.PostCustomEvent_ST1_ST2_N_V("gem_earned_v2", "gems", "level_up", m_reward);

        //GA EVENT
        GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GA_Resource.GAResourceFlowType.GAResourceFlowTypeSource, "GEMS", m_reward, "GEMS", "Level Up");

        // Update the currency display
        MenuControllerObject.UserDataScreenObject.UpdateScreen();
        
        // The reveal takes 1.6 seconds in total: 0.3, 0.3, 0.1 and 0.5 seconds, then 0.1 seconds
        // before each of the last four steps.
        yield return new WaitForSeconds(0.3f);
        m_line1.SetActive(true);
        yield return new WaitForSeconds(0.3f);
        m_line2.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        m_line3.SetActive(true);
        yield return new WaitForSeconds(0.5f);
        m_line4.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        m_line5.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        m_line6.SetActive(true);
        yield return new WaitForSeconds(0.1f);
        m_gemCollectionVFX.Play();
        yield return new WaitForSeconds(0.1f);

        // Only the close button is re-enabled here; the trans button stays disabled until
        // ButtonControl(true) runs.
        if (!FTUE.Instance.IsFTUEComplete && (int)FTUE.Instance.CurrentStageFTUE <= c_unlockCloseMaxFTUEStage)
        {
            m_continueArrow.SetActive(true);
            m_closeButton.controlIsEnabled = true;
        }
    }

    #endregion

    #region Button Delegates
    /// <summary>
    /// LVL UP POPUP BUTTONS
    /// </summary>
    /// <param name="obj"></param>
    private void ContinueButtonDelegate(IUIObject obj)
    {
        // Undoes the lock that ShowScreen applies during FTUE before the popup closes.
        if (!FTUE.Instance.IsFTUEComplete)
        {
            ButtonControl(true);
        }

        MenuControllerObject.HideMiniPopupScreen();

        //Play the sound
        if (UISFXHelper.uiSfxDict.Count > 0)
        {
            AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_BUTTON_TAP_QUICK"],
             Globals.SFXVol, false, "amtag_SFX");
        }
    }

    private void CloseButtonDelegate(IUIObject obj)
    {
        MenuControllerObject.HideMiniPopupScreen();
        //Play the sound
        if (UISFXHelper.uiSfxDict.Count > 0)
        {
            AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_HOME_EXIT"],
             Globals.SFXVol, false, "amtag_SFX");
        }
    }

	#endregion

	#region Share Functions
	public void TweetLevelUpOnTwitter()
	{
    }

	public void ShareLevelUpOnFacebook()
	{
    }	
	#endregion
}

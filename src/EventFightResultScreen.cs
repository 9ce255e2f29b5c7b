/*
 * Runs the results screen shown after an event fight. ShowScreen reads the outcome from Globals,
 * picks the win or lose gold from the current event level, loads both robot models under their 3D
 * parents and advances event progress on a win. A coroutine then reveals the outcome in timed
 * steps, pays the gold, and finally shows the continue button (plus retry on a loss) along with a
 * possible interstitial ad. m_waitTime is shared between Update and the coroutines: any touch sets
 * it to zero, so every later step skips its delay. Awake must run GetAllHandler before ShowScreen,
 * and HideScreen destroys the loaded robots again.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using GameAnalyticsSDK;

public class EventFightResultScreen : MenuBaseScreen, IMenuScreen
{
	//Members
	private ParticleSystem coinSplashVFX;
	private GameObject rewardPanel;

	/// <summary>
	/// A win uses m_continueButton; a loss shows m_continue2Button and m_retryButton instead.
	/// ShowFightInfo hides all three, and the matching coroutine reveals them at its end.
	/// </summary>
	private UIButton m_continueButton;
	private UIButton m_retryButton;
	private UIButton m_continue2Button;
	
	private RobotDataFightResult m_playerData;		
	private RobotDataFightResult m_opponentData;
	
	private GameObject m_playerCross;
	private GameObject m_opponentCross;
	private GameObject m_victoryImage;
	private GameObject m_defeatImage;
	
	/// <summary>
	/// Set false when the screen opens and true once the result coroutine has shown its buttons.
	/// </summary>
	private bool m_bIsTransitionComplete = false;
	/// <summary>
	/// Base delay in seconds for the reveal steps. Update sets it to zero on any touch. The
	/// coroutines overwrite it only while it is nonzero, so once it is zero it stays zero until the
	/// WaitTime setter assigns another value.
	/// </summary>
	private float m_waitTime = 1f;
	
	/// <summary>
	/// Gold for the current fight, taken in SetEventFightResult from the event level's win or lose
	/// reward. Zero skips the payout block in both coroutines.
	/// </summary>
	private int m_iFightWinGoldReward;
	private NumberCounting m_fightWinGoldReward;
	private SpriteText m_researchReward;
	private GameplayData gamePlayData;

	private GameObject m_earnGem;
	private UIButton m_watchVideoBtn;
	private eVideoAdType m_rewardedVideoAdType;
	/// <summary>
	/// Set by WatchVideoDelegate and cleared by ShowScreen. UpdateAfterWatchVideo reads it to
	/// choose between the watch button and the earned reward text.
	/// </summary>
	private bool m_isWatchVideoClicked;

	private Transform m_robotParent;
	private Transform m_oppRobotParent;
	private Transform m_myRobotCamera;
	private Transform m_opponentRobotCamera;
	
	/// <summary>
	/// Share reward after SetShareFightAmount applies its progression multiplier.
	/// </summary>
	private int m_shareReward;

	#region Unity Methods

	// Awake is called once
	protected override void Awake()
	{
		base.Awake();
		// Resolves every child reference and wires the button delegates once, so ShowScreen can
		// rely on them.
		GetAllHandler();

	}// End Awake()

	// Use this for initialization
	protected override void Start()
	{
		base.Start();

		// SaveGameData writes through this component, which is found on the same object.
		gamePlayData = transform.GetComponent<GameplayData>();
	}// End Start()

	// Update is called once per frame
	protected override void Update()
	{
		base.Update();
		
		// A touch anywhere fast-forwards the reveal coroutines by zeroing the shared delay.
		if (UnityEngine.Input.touchCount > 0)
		{
			m_waitTime = 0f;
		}
	}// End Update()

	#endregion

	#region Public Methods

	/// <summary>
	/// Every path here must exist in the hierarchy, because Transform.Find returns null for a
	/// missing one and the following .gameObject or GetComponent call then throws. GameObject.Find
	/// only finds active objects, so 3DRobotInfo and 3DRobotCam must be active when Awake runs.
	/// </summary>
	public void GetAllHandler()
	{
		rewardPanel = transform.Find("fightresult/panel_2").gameObject;

		m_victoryImage = transform.Find("fightresult/panel_1/victory_image").gameObject;
		m_defeatImage = transform.Find("fightresult/panel_1/defeat_image").gameObject;
		m_continueButton = transform.Find("fightresult/continue_button").GetComponent<UIButton>();
		m_continue2Button = transform.Find("fightresult/lose/continue_button").GetComponent<UIButton>();		
		m_retryButton = transform.Find("fightresult/lose/retry_button").GetComponent<UIButton>();			
		Transform playerCard = transform.Find("fightresult/panel_1/player_card");
		m_playerData = new RobotDataFightResult(playerCard);		
		Transform OpponentCard = transform.Find("fightresult/panel_1/opponent_card");
		m_opponentData = new RobotDataFightResult(OpponentCard);		
		m_playerCross = transform.Find("fightresult/panel_1/player_card/cross").gameObject;
		m_opponentCross = transform.Find("fightresult/panel_1/opponent_card/cross").gameObject;

		m_fightWinGoldReward = transform.Find("fightresult/panel_2/fight_reward/reward_gold").GetComponent<NumberCounting>();
		// NumberCounting shows this prefix before the counted value.
		m_fightWinGoldReward.Prefix = "∞ ";
		m_researchReward = transform.Find("fightresult/panel_2/fight_reward/research_reward").GetComponent<SpriteText>();

		coinSplashVFX = transform.Find("fightresult/panel_2/fight_reward/reward_gold/CoinSplashVFX").GetComponent<ParticleSystem>();

		m_watchVideoBtn = transform.Find("fightresult/panel_3/earn_gem/watch_video_btn").GetComponent<UIButton>();
		m_earnGem = transform.Find("fightresult/panel_3/earn_gem").gameObject;

		Transform robotInfo = GameObject.Find("3DRobotInfo").transform;
		m_robotParent = robotInfo.Find("robot");
		m_oppRobotParent = robotInfo.Find("opponent_robot");

		Transform robotCam = GameObject.Find("3DRobotCam").transform;
		m_myRobotCamera = robotCam.Find("MyRobotCamera");
		m_opponentRobotCamera = robotCam.Find("OpponentCamera");

		// Both continue buttons share one handler, which branches on Globals.FightResult rather
		// than on which button was pressed.
		m_continueButton.SetValueChangedDelegate(ContinueButtonDelegate);
		m_continue2Button.SetValueChangedDelegate(ContinueButtonDelegate);
		m_retryButton.SetValueChangedDelegate(RetryButtonDelegate);
		m_watchVideoBtn.SetValueChangedDelegate(WatchVideoDelegate);
	}// End GetAllHandler()

	/// <summary>
	/// Step order matters. The object is activated before ShowFightInfo because a coroutine cannot
	/// start on an inactive GameObject. IncrementEventProgression runs after ShowFightInfo, so the
	/// reward is read from the level just fought rather than the next one.
	/// </summary>
	public void ShowScreen(bool immidiate = false)
	{
		// Requests ads now, so ShowInterstatialAd at the end of the reveal has a chance of finding
		// one available.
		CustomHeyzap.FetchInterstitialAd();
		CustomHeyzap.FetchVideoAd();

		// A snapshot of the player's state is written through GameplayData only in cheat mode.
		if (Globals.CheatEnabled) 
		{
			SaveGameData();	
		}
		gameObject.SetActive(true);
		Globals.FightCountInSession++;
		
		m_iFightWinGoldReward = 0;
		// Resets the gold display to zero so the coroutine can count up from it.
		m_fightWinGoldReward.CurrentNumber = m_iFightWinGoldReward;

		m_bIsTransitionComplete = false;
		ShowFightInfo();
		
		LoadMyRobot();		
		LoadOpponentRobot();

		IncrementEventProgression();
       	
       	// The earn-gem panel is shown only when a rewarded video is available at this moment, and
       	// its reward text starts blank.
       	if (!CustomHeyzap.RewardedVideoAdAvailable())
		{
			m_earnGem.SetActive(false);
		}
		else
		{
			m_earnGem.SetActive(true);
			m_earnGem.transform.Find("reward").GetComponent<SpriteText>().Text = string.Empty;
		}

       	if (!Globals.IsNonIncentiveAdsDisabled)
        	CustomHeyzap.ShowBannerAd(string.Empty);

        // Every showing starts with the watch button visible and the reward text empty.
        m_isWatchVideoClicked = false;
        UpdateAfterWatchVideo();
	}// End ShowScreen()

	/// <summary>
	/// Deactivating the object also stops its running coroutines, so gold is credited only if the
	/// reveal already reached its payout step. Always returns true.
	/// </summary>
	public bool HideScreen(bool immidiate = false)
	{		
		gameObject.SetActive(false);
		
		DeleteMyRobot();
		DeleteOpponentRobot();
		
		return true;
	}// End HideScreen()

	public void UpdateScreen()
	{
		UpdateAfterWatchVideo();
	}// End UpdateScreen()

	/// <summary>
	/// Back navigation from this screen goes to the map.
	/// </summary>
	public string BackScreenName()
	{
		return "MapScreen";
	}// End BackScreenName()

	#endregion

	#region Private Methods

	/// <summary>
	/// Sets the reward before choosing a coroutine, because both coroutines read
	/// m_iFightWinGoldReward. For any result other than WIN or LOSE, no coroutine starts and all
	/// three buttons stay hidden.
	/// </summary>
	private void ShowFightInfo()
	{
		SetShareFightAmount();
		SetPlayerAndOpponentImage();
		
		//Show Gold Earned 
		SetEventFightResult();

		// show fight won/loose images 
		m_playerCross.SetActive(false);
		m_opponentCross.SetActive(false);

		
		//Score Section		
		m_continueButton.gameObject.SetActive(false);
		m_continue2Button.gameObject.SetActive(false);
		m_retryButton.gameObject.SetActive(false);

		// Streaks persist in PlayerPrefs across sessions. A win adds one to winstreak and zeroes
		// losestreak, and the tag is sent from the second win in a row onward, e.g. a winstreak of
		// 2 sends 2; losses mirror this.
		if (Globals.FightResult == eFightResult.WIN)
		{
			// Started by name, so stopping it would require StopCoroutine with the same string.
			StartCoroutine("ShowWinItems");

			//Track win streak
			PlayerPrefs.SetInt("winstreak", PlayerPrefs.GetInt("winstreak", 0) + 1);
			PlayerPrefs.SetInt("losestreak", 0);

			if (PlayerPrefs.GetInt("winstreak", 0) >= 2)
				OneSignal.SendTag("WinStreak", PlayerPrefs.GetInt("winstreak", 0).ToString());
		}
		else if (Globals.FightResult == eFightResult.LOSE)
		{
			StartCoroutine("ShowLooseItems");

			//Track losing streak
			PlayerPrefs.SetInt("losestreak", PlayerPrefs.GetInt("losestreak", 0) + 1);
			PlayerPrefs.SetInt("winstreak", 0);

			if (PlayerPrefs.GetInt("losestreak", 0) >= 2)
				OneSignal.SendTag("LoseStreak", PlayerPrefs.GetInt("losestreak", 0).ToString());
		}		
	}// End ShowFightInfo()

	/// <summary>
	/// Loss timeline with no touches: wait 1.5 s and show the player's cross, then wait 1 s. If
	/// there is gold, wait 0.5 s, start the counter and credit the gold, then after 1 s snap the
	/// counter to its final value. Finally show continue, run the ad check and show retry.
	/// </summary>
	private IEnumerator ShowLooseItems() 
	{		
		if (m_waitTime != 0)
			m_waitTime = 1.5f;

		yield return new WaitForSeconds(m_waitTime);
		
		m_playerCross.SetActive(true);

		if (m_waitTime != 0)
			m_waitTime = 1f;

		yield return new WaitForSeconds(m_waitTime);
		
		//Gold Earned 
		if (m_iFightWinGoldReward > 0)
		{ 
			if (m_waitTime != 0)
				m_waitTime = 0.5f;			

			yield return new WaitForSeconds(m_waitTime);
			// Setting the target lets NumberCounting animate toward the reward; the CurrentNumber
			// assignment after the next wait fixes the display at the final value.
			m_fightWinGoldReward.TargetNumber = m_iFightWinGoldReward;

			// The credit, both analytics events and the header refresh all happen in this one
			// step, so touching only changes when the counter finishes, not how much is paid.
			UserData.Instance.BalanceCurrency.AddGold(m_iFightWinGoldReward);
			CustomAnalytics.PostCustomEvent_ST1_ST2_N_V("gold_earned_v2", "gold", "event_fight_reward", m_iFightWinGoldReward);
			GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GA_Resource.GAResourceFlowType.GAResourceFlowTypeSource, "GOLD", m_iFightWinGoldReward, "GOLD", "event_fight_reward");
			MenuControllerObject.UserDataScreenObject.UpdateScreen();

			if (m_waitTime != 0)
				m_waitTime = 1f;

			yield return new WaitForSeconds(m_waitTime);
			m_fightWinGoldReward.CurrentNumber = m_iFightWinGoldReward;

			int bonusReward = 0;
			UserData.Instance.BalanceCurrency.AddGold(bonusReward);
			// The research reward label is cleared for both outcomes.
			m_researchReward.Text =	string.Empty;
		}
		
		m_continue2Button.gameObject.SetActive(true);
		// The ad check runs once per reveal, between showing continue and showing retry.
		ShowInterstatialAd();
		m_retryButton.gameObject.SetActive(true);

		m_bIsTransitionComplete = true;
	}// End ShowLooseItems()

	/// <summary>
	/// Follows the loss timing, but crosses out the opponent, also starts the coin splash, and
	/// shows only the main continue button.
	/// </summary>
	private IEnumerator ShowWinItems() 
	{		
		if (m_waitTime != 0)
			m_waitTime = 1.5f;

		yield return new WaitForSeconds(m_waitTime);
		
		m_opponentCross.SetActive(true);

		if (m_waitTime != 0)
			m_waitTime = 1f;

		yield return new WaitForSeconds(m_waitTime);
		
		//Gold Earned 
		if (m_iFightWinGoldReward > 0)
		{ 
			if (m_waitTime != 0)
				m_waitTime = 0.5f;
			
			yield return new WaitForSeconds(m_waitTime);
			m_fightWinGoldReward.TargetNumber = m_iFightWinGoldReward;

			// Runs alongside this coroutine, so the splash plays about 0.5 s after the counter
			// starts, during the following 1 s wait.
			StartCoroutine("ShowCoinSplashVFX");

			UserData.Instance.BalanceCurrency.AddGold(m_iFightWinGoldReward);

			CustomAnalytics.PostCustomEvent_ST1_ST2_N_V("gold_earned_v2", "gold", "event_fight_reward", m_iFightWinGoldReward);
			GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GA_Resource.GAResourceFlowType.GAResourceFlowTypeSource, "GOLD", m_iFightWinGoldReward, "GOLD", "event_fight_reward");
			MenuControllerObject.UserDataScreenObject.UpdateScreen();

			if (m_waitTime != 0)
				m_waitTime = 1f;

			yield return new WaitForSeconds(m_waitTime);
			m_fightWinGoldReward.CurrentNumber = m_iFightWinGoldReward;

			int bonusReward = 0;
			UserData.Instance.BalanceCurrency.AddGold(bonusReward);
			m_researchReward.Text = string.Empty;
		}
				
		m_continueButton.gameObject.SetActive(true);
		ShowInterstatialAd();
		m_bIsTransitionComplete = true;
	}// End ShowWinItems()

	/// <summary>
	/// The short delay makes the particles start after the counter begins; with a zeroed wait they
	/// play almost at once.
	/// </summary>
	private IEnumerator ShowCoinSplashVFX() 
	{
		if (m_waitTime != 0)
			m_waitTime = 0.5f;			
		
		yield return new WaitForSeconds(m_waitTime);

		coinSplashVFX.Play();
	}// End ShowCoinSplashVFX()

	/// <summary>
	/// Builds a snapshot of level, currency, progression, the selected robot's stats and buff
	/// counts, plus this event fight's file name, level and result, then hands it to GameplayData.
	/// The buff text joins the three counts, e.g. 2, 0 and 1 become 2 / 0 / 1.
	/// </summary>
	private void SaveGameData()
	{
		string playerRobot = "None.";
		string buffName = string.Format("{0} / {1} / {2}",	BuffManager.Instance.NumberHealthBuff,
															BuffManager.Instance.NumberLightAttackBuff,
															BuffManager.Instance.NumberHeavyAttackBuff);

		string event_progression = "Event Fight " + EventManager.Instance.CurrentEventFileName;
		int battleNumber = EventManager.Instance.CurrentEventFightLevel;
	 
		SaveDataFormat data = new SaveDataFormat(
							XPManager.Instance.CurrentLevel,
							PlayerCurrency.Instance.Gold,
							PlayerCurrency.Instance.Gems, 
							PlayerProgression.Instance.CurrentProgressionLevel,
							UserData.Instance.SelectedRobotName,
							UserData.Instance.SelectedRobot.Stats.Health.CurrentValue,
							UserData.Instance.SelectedRobot.Stats.LightDamage.CurrentValue,
							UserData.Instance.SelectedRobot.Stats.HeavyDamage.CurrentValue,
							buffName,
							event_progression, battleNumber, Globals.FightResult.ToString(), 0, playerRobot);
		
		gamePlayData.SaveData(data);
	}// End SaveGameData()

	private void SetShareFightAmount()
	{
		// Multiplies the base share reward by level/15 + 1 in integer division, clamped to 1..4.
		// Level 0 gives 1, level 29 gives 2, level 45 gives 4, and level 90 gives 7, which clamps
		// to 4.
		m_shareReward = FreeGemsManager.Instance.GetRewardAmount(eShareRewardType.EVENT_FIGHT_RESULT_SHARE);
		m_shareReward = m_shareReward * 
						Mathf.Clamp(PlayerProgression.Instance.CurrentProgressionLevel/15 + 1, 1 ,4);
	}// End SetShareFightAmount()
		
	private void SetPlayerAndOpponentImage()
	{ 
		// The player card uses the selected robot's name; the opponent card uses the first robot
		// in the opponent squad.
		m_playerData.SetPlayerImage(UserData.Instance.SelectedRobotName);
		m_opponentData.SetPlayerImage(Globals.OpponentSquad[0].Name);
	}// End SetPlayerAndOpponentImage()
		
	private void SetEventFightResult()
	{
		// CurrentEventFightLevel is 1-based here, so level 1 reads entry 0. It must still hold the
		// level just fought, which is why IncrementEventProgression runs later.
		int fightWinGoldReward = EventManager.Instance.CurrentEventDataList[EventManager.Instance.CurrentEventFightLevel - 1].FightWinReward;

		switch (Globals.FightResult)
		{
		case eFightResult.LOSE:			
                if (UISFXHelper.uiSfxDict.Count > 0)
				{
					AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_FIGHT_FEEDBACK"], Globals.SFXVol, false, "amtag_SFX");
				}

			m_victoryImage.SetActive(false);
			m_defeatImage.SetActive(true);
			m_defeatImage.GetComponent<Animation>().Play();

			// On a loss, the earn-gem panel is moved back to its parent's origin.
			m_earnGem.transform.localPosition = Vector3.zero;

			// A loss still pays gold when the event data has a nonzero LoseReward; zero skips the
			// payout in ShowLooseItems.
			m_iFightWinGoldReward = EventManager.Instance.CurrentEventDataList[EventManager.Instance.CurrentEventFightLevel - 1].LoseReward;
			break;

		case eFightResult.WIN:			
                if (UISFXHelper.uiSfxDict.Count > 0)
				{
					AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_FIGHT_FEEDBACK"], Globals.SFXVol, false, "amtag_SFX");
				}

			m_victoryImage.SetActive(true);
			m_defeatImage.SetActive(false);
			m_victoryImage.GetComponent<Animation>().Play();
			
			m_iFightWinGoldReward = fightWinGoldReward;
			break;
		}
	}// End SetEventFightResult()

	private void IncrementEventProgression()
	{
		// Only wins advance the event. Losses leave the level unchanged, so the same fight can be
		// retried.
		if (Globals.FightResult == eFightResult.WIN)
		{
			EventManager.Instance.CurrentEventFightLevel++;

			MenuControllerObject.MapScreenObject.EventHandler.UpdateEventFightInfo();

			AchievementManager.Instance.WinFightCount++;

			// Index of the fight now reached. When it is a multiple of 5, a reward block's type
			// and value are stored for EventRewardScreen. E.g. winning fight 5 moves the level to
			// 6, giving index 5, so block 5 / 5 = 1 is stored; winning fight 3 gives index 3 and
			// stores nothing.
			int currentBattleIndex = EventManager.Instance.CurrentEventFightLevel - 1;

			//if it's last round battle reward
			if ((currentBattleIndex % 5) == 0)
			{
				int eventRewardIndex = currentBattleIndex / 5;

				CustomPlayerPref.SetString("EventRewardType", EventRewardScreen.eventBlocksDict[eventRewardIndex].s_rewardType);
				CustomPlayerPref.SetString("EventRewardValue", EventRewardScreen.eventBlocksDict[eventRewardIndex].s_rewardValue);
			}
		}
	}// End IncrementEventProgression()

	/// <summary>
	/// Returns to the map and opens EventRewardScreen as a popup with isComingFromResultScreen set,
	/// for a win or a loss alike, then hides the banner.
	/// </summary>
	private void ContinueButtonDelegate(IUIObject obj)
	{
			if (UISFXHelper.uiSfxDict.Count > 0)
			{
					AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_BUTTON_TAP_QUICK"], Globals.SFXVol, false, "amtag_SFX");
			}
		
			MenuControllerObject.ShowMenuScreen("MapScreen");

			if (Globals.FightResult == eFightResult.WIN)
			{
				EventRewardScreen.isComingFromResultScreen = true;
				MenuControllerObject.ShowPopupScreen("EventRewardScreen");
			}
			else
			{
				EventRewardScreen.isComingFromResultScreen = true;
				MenuControllerObject.ShowPopupScreen("EventRewardScreen");
			}

			CustomHeyzap.HideBannerAd();
	}// End ContinueButtonDelegate()

	/// <summary>
	/// Public entry that runs the continue action without a button press, passing the win continue
	/// button as the sender.
	/// </summary>
	public void ContinueButton()
	{
		ContinueButtonDelegate(m_continueButton);
	}

	/// <summary>
	/// Returns to the map and reopens the event fight popup, where the level was not advanced by
	/// the loss.
	/// </summary>
	private void RetryButtonDelegate(IUIObject obj)
	{
			MenuControllerObject.ShowMenuScreen("MapScreen");
			MenuControllerObject.ShowPopupScreen("EventFightPopup");

			CustomHeyzap.HideBannerAd();
	}// End RetryButtonDelegate()

	private void WatchVideoDelegate(IUIObject obj)
	{
		// The flag is set before any check, so the next UpdateScreen hides the watch button even
		// when no ad was shown.
		m_isWatchVideoClicked = true;

		//Analytics
		CustomAnalytics.PostCustomEvent_ST1_ST2_N_V("user_activity_clicks_v2", "result_screen", "gem_watch_video", 0);
		CustomAnalytics.PostCustomEvent_ST1_ST2_ST3_N_V("incentive_ad_v2", "global", "shown", Utility.NetworkStatus, 0);
		
		// With network but no rewarded video available, nothing happens beyond the analytics
		// events. When one is available, CanWatchFreeVideoAd decides between showing the ad and
		// showing a popup that only plays a tap sound when closed.
		if (Utility.NetworkAvailability)
		{
			if (CustomHeyzap.RewardedVideoAdAvailable())
			{
				if (CustomHeyzap.CanWatchFreeVideoAd())
				{
					CustomHeyzap.ShowRewardedAd(eAdRewardType.Gems);
				}
				else
				{
					GenericPopup.ShowPopup(
							GetTextById("no_free_gems_video_heading"),
							GetTextById("no_free_gems_video_msg"), 
							string.Empty, 
							GetTextById("ok_text"), 
							GenericPopup.PopupType.Confirm,
							(status) => {
								if (UISFXHelper.uiSfxDict.Count > 0)
								{
									AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_BUTTON_TAP_QUICK"], Globals.SFXVol, false, "amtag_SFX");
								}
								return;
							},
							false);
				}
			}
		}
		else
		{
			GenericPopup.ShowPopup(
						GetTextById("no_internet_heading"),
						GetTextById("no_internet_msg"), 
						string.Empty, 
						GetTextById("ok_text"), 
						GenericPopup.PopupType.Confirm,
						(status) => {
							if (UISFXHelper.uiSfxDict.Count > 0)
							{
								AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_BUTTON_TAP_QUICK"], Globals.SFXVol, false, "amtag_SFX");
							}
							return;
						},
						false);
		}
	}

	/// <summary>
	/// Called from ShowScreen after the flag is cleared, and from UpdateScreen. Once the video was
	/// clicked, the reward text shows Globals.WatchVideoGemReward followed by a fixed suffix.
	/// </summary>
	private void UpdateAfterWatchVideo()
	{
		if (m_isWatchVideoClicked)
		{
			//Hide watch button
			m_watchVideoBtn.gameObject.SetActive(false);
			
			//Update the reward in UI
			m_earnGem.transform.Find("reward").GetComponent<SpriteText>().Text = string.Format("{0} {1}", Globals.WatchVideoGemReward, "‰ ");
		}
		else
		{
			//Show watch button
			m_watchVideoBtn.gameObject.SetActive(true);
			
			//Update the reward in UI
			m_earnGem.transform.Find("reward").GetComponent<SpriteText>().Text = string.Empty;
		}
	} // end UpdateAfterWatchVideo

	/// <summary>
	/// Destroys only the first child, and Object.Destroy takes effect at the end of the frame, so
	/// the old model still exists briefly while LoadMyRobot adds the new one.
	/// </summary>
	private void DeleteMyRobot()
	{
		if (m_robotParent.childCount > 0)
			UnityEngine.Object.Destroy(m_robotParent.GetChild(0).gameObject);
	}// End DeleteMyRobot()
	
	private void DeleteOpponentRobot()
	{
		if (m_oppRobotParent.childCount > 0)
			UnityEngine.Object.Destroy(m_oppRobotParent .GetChild(0).gameObject);
	}// End DeleteOpponentRobot()

	/// <summary>
	/// Loads the player's model from robots/Name/Name, with _lo appended when Globals.IsLDDevice is
	/// set; e.g. a robot named X loads robots/X/X_lo. The model sits at the parent's origin, turned
	/// 135 degrees, scaled by the selected robot's multiplier, and plays its stylepose clip.
	/// </summary>
	private void LoadMyRobot()
	{
		DeleteMyRobot();
		string robotPath = "robots/" + Globals.PlayerSquad[0].Name + "/" + Globals.PlayerSquad[0].Name;
            if (Globals.IsLDDevice)
            {
                robotPath += "_lo";
            }

        Transform robotChild = (Transform)UnityEngine.Object.Instantiate(CustomResources.Load(robotPath, typeof(Transform), PlayMotionAB.mainBundle));
		ChangeLayersRecursively(robotChild, "MyRobotInfo");
		robotChild.name = Globals.PlayerSquad[0].Name;

		robotChild.parent = m_robotParent;

		//Set Player position 
		robotChild.localPosition = Vector3.zero;
		
		//Set Player rotation
		robotChild.localRotation = Quaternion.Euler(0,135,0);

		robotChild.localScale = UserData.Instance.SelectedRobot.ScaleMultipler * Vector3.one;
		
		Transform adjustment_node = Utility.FindTransform(robotChild, "camera_node");
		// The camera is placed on the model's camera_node, then shifted 2.5 units back on z and
		// 0.1 on x.
		m_myRobotCamera.position = adjustment_node.position;


		m_myRobotCamera.position += new Vector3(0.1f, 0f, -2.5f);
		
		string clipName = "stylepose";
		Animation robotAnimation = robotChild.GetComponent<Animation>();
		
		// A model without an Animation component gets one, so the clip can always be added and
		// played.
		if (robotAnimation == null)
			robotAnimation = robotChild.gameObject.AddComponent<Animation>();

		// The clip path uses StateManagerDataName rather than the model name, e.g.
		// robots/S/animation/S@stylepose.
		string animationPath = "robots/" + Globals.PlayerSquad[0].StateManagerDataName + "/animation/" + Globals.PlayerSquad[0].StateManagerDataName + "@" + clipName;
		robotAnimation.AddClip((AnimationClip)CustomResources.Load(animationPath, typeof(AnimationClip), PlayMotionAB.mainBundle), clipName);
		
		robotAnimation.Play(clipName);
		
		MeshRenderer[] meshRenderers = robotChild.GetComponentsInChildren<MeshRenderer>();
		// Lets every mesh pick up the scene's light probes.
		foreach(MeshRenderer r in meshRenderers)
			r.useLightProbes = true;

		Utility.DisableObjectWithName(robotChild, "boss");

	}// End LoadMyRobot()
	
	/// <summary>
	/// Mirrors LoadMyRobot for the first opponent: turned 40 degrees, scaled by the opponent's
	/// multiplier, with its camera 2.5 units forward on z instead of back, and without disabling
	/// the boss object.
	/// </summary>
	private void LoadOpponentRobot()
	{
		DeleteOpponentRobot();

		string opponentName = Globals.OpponentSquad[0].Name;
		string robotPath = "robots/" + opponentName + "/" + opponentName;
        if (Globals.IsLDDevice)
		{
            robotPath += "_lo";
		}
        Transform robotChild = (Transform)UnityEngine.Object.Instantiate(CustomResources.Load(robotPath, typeof(Transform), PlayMotionAB.mainBundle));
		
		ChangeLayersRecursively(robotChild, "OpponentInfo");
		robotChild.name = opponentName;
		robotChild.parent = m_oppRobotParent;

		//Set position of Opponent Robot
		robotChild.localPosition = Vector3.zero;
		
		//Set rotation of Opponent Robot
		robotChild.localRotation = Quaternion.Euler(0,40,0);
		
		robotChild.localScale = Globals.OpponentSquad[0].ScaleMultipler * Vector3.one;
		
		Transform adjustment_node = Utility.FindTransform(robotChild, "camera_node");
		m_opponentRobotCamera.position = adjustment_node.position;
		m_opponentRobotCamera.position += new Vector3(0.1f, 0f, 2.5f);
		
		string clipName = "stylepose";
		
		Animation robotAnimation = robotChild.GetComponent<Animation>();
		
		if (robotAnimation == null)
			robotAnimation = robotChild.gameObject.AddComponent<Animation>();

		string animationPath = "robots/" + Globals.OpponentSquad[0].StateManagerDataName + "/animation/" + Globals.OpponentSquad[0].StateManagerDataName + "@" + clipName;
		robotAnimation.AddClip((AnimationClip)CustomResources.Load(animationPath, typeof(AnimationClip), PlayMotionAB.mainBundle), clipName);
		
		robotAnimation.Play(clipName);
		
		MeshRenderer[] meshRenderers = robotChild.GetComponentsInChildren<MeshRenderer>();
		foreach(MeshRenderer r in meshRenderers)
			r.useLightProbes = true;
	}// End LoadOpponentRobot()

	/// <summary>
	/// Depth-first walk that puts the object and all its descendants on the named layer.
	/// </summary>
	private void ChangeLayersRecursively(Transform trans, string layerName)
	{
		trans.gameObject.layer = LayerMask.NameToLayer(layerName);

		foreach(Transform child in trans)
		{
			ChangeLayersRecursively(child, layerName);
		}
	}// End ChangeLayersRecursively()

	//Show Ads after a fight
	private void ShowInterstatialAd()
	{
		// Each call with non-incentive ads enabled counts a fight, and odd and even counts consult
		// separate online flags. The DisplayedStaticInterstitialAds pref allows up to two
		// interstitials and increments only when one is actually shown. At 2, the code tries a
		// video, then an interstitial, and resets the pref to 0 whether or not either showed. E.g.
		// with the flag on, pref values 0 and 1 give two interstitials and the third eligible call
		// gives a video.
		if(!Globals.IsNonIncentiveAdsDisabled)
		{
			Globals.CurrentFightCount++;

			if (Globals.CurrentFightCount % 2 == 0)
			{
				if (Globals.OnlineFeatures.IsAutoAdEnabledOnEvenNode)
				{
					if (PlayerPrefs.GetInt("DisplayedStaticInterstitialAds", 0) < 2)
					{
						//Show Interstitial Ad. This video will have options of skip ad.
						if (CustomHeyzap.InterstitialAdAvailable())
						{
							CustomHeyzap.ShowInterstitialAd();
							PlayerPrefs.SetInt("DisplayedStaticInterstitialAds", PlayerPrefs.GetInt("DisplayedStaticInterstitialAds", 0) + 1);
						}
					}
					else
					{
						if (CustomHeyzap.VideoAdAvailable())
						{
							CustomHeyzap.ShowVideoAd();
						}
						else if (CustomHeyzap.InterstitialAdAvailable())
						{
							CustomHeyzap.ShowInterstitialAd();
						}	
						
						PlayerPrefs.SetInt("DisplayedStaticInterstitialAds", 0);
					}
				}
			}
			else
			{
				if (Globals.OnlineFeatures.IsAutoAdEnabledOnOddNode)
				{
					if (PlayerPrefs.GetInt("DisplayedStaticInterstitialAds", 0) < 2)
					{
						//Show Interstitial Ad. This video will have options of skip ad.
						if (CustomHeyzap.InterstitialAdAvailable())
						{
							CustomHeyzap.ShowInterstitialAd();
							PlayerPrefs.SetInt("DisplayedStaticInterstitialAds", PlayerPrefs.GetInt("DisplayedStaticInterstitialAds", 0) + 1);
						}
					}
					else
					{
						if (CustomHeyzap.VideoAdAvailable())
						{
							CustomHeyzap.ShowVideoAd();
						}
						else if (CustomHeyzap.InterstitialAdAvailable())
						{
							CustomHeyzap.ShowInterstitialAd();
						}	
						
						PlayerPrefs.SetInt("DisplayedStaticInterstitialAds", 0);
					}
				}
			}			
		}
	}// End ShowInterstatialAd()

	/// <summary>
	/// Lets other code restore or override the reveal delay; a nonzero value makes the coroutines
	/// apply their own step delays again.
	/// </summary>
	public float WaitTime
	{
		get { return m_waitTime; }
		set{m_waitTime = value;}
	}

	#endregion
	

}// End EventFightResultScreen class

/*
 * Runs the main menu scene as the one switchboard for its screens. Awake finds each screen
 * component by GameObject name, Start hides them all and picks the first screen from the fight
 * category and result that led here, and the Show and Hide methods then change what is visible.
 * Screens sit in four layers: a main screen, a drawer, a popup and a mini popup, each held in its
 * own field, while m_bAnyPopupVisible records whether an overlay is up. The Escape key closes
 * these layers from the top down. The class also switches among three cameras, gives NPC upgrade
 * and robot-deal advice, and grants gold and gems through static methods.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using MyUILib;

public class MenuController : MenuBaseScreen
{
    #region CONSTANTS

    // Rate & FaceBook related.
    private const int SHOW_RATEUS_FIGHT_COUNT = 2;
    private const int SHOW_RATEUS_FIGHT_HRS = 12; // User should be playing fight for last so many hours to get notification.
	/// <summary>
	/// A deal is tried only when Globals.FightCountInSession is strictly greater than this, so with
	/// 2 the third fight of a session is the first that can bring one.
	/// </summary>
	private const int SHOW_DEAL_FIGHT_COUNT = 2;

    #endregion

    #region SCREEN OBJECTS
    /// <summary>
    /// After any of the Switch*Camera methods, exactly one of these three cameras is active.
    /// ShowMenuScreen also turns the garage camera on or off directly.
    /// </summary>
    private UltimateOrbitCamera m_garageCamera;
    private GameObject m_robotShopCamera;
    private GameObject m_cardCamera;

    /// <summary>
    /// The garage camera's maxDistance as read in Awake. ShowMenuScreen writes it back each time
    /// the garage screen opens, so a change made elsewhere lasts only until the next visit.
    /// </summary>
    private float m_maxCamDistance;

    // Common Screen.
    private static UserDataScreen m_userDataScreen;

    // Main Screens.
    private GarageScreen m_garageScreen;

    private MapScreen m_map_Screen;
    private UpgradeScreen m_upgradeScreen;
    private OneTimeDealScreen m_oneTimeDealScreen;
    private RobotCardsScreen m_robotCardsScreen;

    // Popup Screens.
    private SettingsPopupScreen m_settingsPopupScreen;
    private AchievementsPopupScreen m_achievementsPopupScreen;
    private DynamicRobotPackPopupScreen m_dynamicRobotPopupScreen;
    private ChristmasPackPopupScreen m_christmasPackPopupScreen;
    private ShopPopupScreen m_ShopPopupScreen;
    private LanguagePopUp m_languagePopUp;
    private CreditsPopUp m_creditsPopUp;
    private HelpPopUp m_helpPopUp;
    private BuffPopupScreen m_buffPopupScreen;

    // Level Up & Rate Us popup
    private LevelUpPopup m_levelUpPopupScreen;
    private RateUsPopUp m_rateusPopupScreen;

    // In app success
    private InAppSuccessPopup m_inAppSuccessPopupScreen;

    // Badge screen.
    private IntermediatePopup m_intermediatePopup;

    private EventRewardScreen m_eventRewardScreen;

    // League Fight.
    private LeagueFightInfoPopupScreen m_leagueFightInfoPopupScreen;
    private LeagueFightResultScreen m_leagueFightResultScreen;

    // Exhibition Fight.
    private ExhibitionFightPopupScreen m_exhibitionFightPopupScreen;
    private ExhibitionFightResultScreen m_exhibitionFightResultScreen;

    //Event Fight
    private EventFightInfoPopupScreen m_eventFightPopupScreen;
    private EventFightResultScreen m_eventFightResultScreen;

	// Restriction Fight.
	private RestrictionFightInfoPopupScreen m_restrictionFightPopupScreen;
	private RestrictedFightResultScreen m_restrictionFightResultScreen;
	
	//Special event fight.
	private SpecialEventFightInfoPopupScreen m_specialEventFightPopupScreen;
	private SpecialEventFightResultScreen m_specialEventFightResultScreen;


    private ChampionshipFeedback m_leagueChampionShipFeedback;

    // Player Profile screen.
    private PlayerProfilePopupScreen m_playerProfileScreen;

    // fight mode popup.
    private FightModePopupScreen m_fightModePopup;


    private RedeemCodePopUp m_redeemCodePopup;

    private GameStopFeedback m_gameStopFeedback;

    private SingleDynamicRobotPopupScreen m_singleDynamicRobotPopupScreen;

    /// <summary>
    /// This is static, so it keeps its value across scene loads. It starts true and is set true
    /// again whenever Start runs with no fight category. Start plays the splash fade-in while it is
    /// true and then sets it false.
    /// </summary>
    private static bool m_isMenuLoadedOnStart = true;
    /// <summary>
    /// ShowResultScreen reads this and passes it to ShowPopupScreen.
    /// </summary>
    private string m_resultScreenToOpen = string.Empty;
    #endregion

    #region MENU PUBLIC VARIABLES

    /// <summary>
    /// Static so the static GrantGold and GrantGems can refresh it. Awake clears it so a screen
    /// from an earlier scene load is not reused. The four IMenuScreen fields here are the layers
    /// that ProcessBackButton closes one per press, in this order: mini popup, popup, drawer, then
    /// main screen.
    /// </summary>
    private static IMenuScreen m_currentScreen;
    private IMenuScreen m_currentDrawer;
    private IMenuScreen m_currentPopupScreen;
    private IMenuScreen m_currentMiniPopupScreen;
    /// <summary>
    /// Set by showing a drawer, popup or mini popup and held during the startup fade.
    /// HidePopupScreen and HideMiniPopupScreen clear it only when the other layer they check is
    /// empty. IsCameraInteractionPossible and IsAnyPopUpVisible read it.
    /// </summary>
    private bool m_bAnyPopupVisible;
    /// <summary>
    /// Name passed to the last ShowPopupScreen call, or empty after HidePopupScreen. The shop and
    /// player profile popups take it as the name of the popup to return to.
    /// </summary>
    private string m_popupVisible = string.Empty;
    #endregion

    /// <summary>
    /// Both fade effects are children of this object, found by name in Awake.
    /// </summary>
    private GameNotificationEffect m_fadeOut;
    private GameNotificationEffect m_fadeIn;
    /// <summary>
    /// Stays null when no object named "map_Directional light" is found. It is turned on only while
    /// the map is the current main screen.
    /// </summary>
    private Light m_mapDirectionalLight;

    #region MONO-BEHAVIOURS
    /// <summary>
    /// The base Awake runs first, then the IAP manager is set up before any screen is looked up.
    /// </summary>
    protected override void Awake()
    {
        base.Awake();
        IAPManager.Instance.Init();

        // Both fields are static, so they are cleared here before being filled again for this
        // scene.
        m_userDataScreen = null;
        m_currentScreen = null;
        transform.parent.position = Vector3.zero;
        // GameObject.Find returns only active objects. Each named object must exist and be active
        // when Awake runs; otherwise Find returns null and the GetComponent call throws a
        // NullReferenceException.
        m_garageCamera = GameObject.Find("GarageCamera").GetComponent<UltimateOrbitCamera>();

        // Cached so ShowMenuScreen can restore the garage camera's zoom limit later.
        m_maxCamDistance = m_garageCamera.maxDistance;
        m_robotShopCamera = GameObject.Find("RobotShopCamera");
        m_cardCamera = GameObject.Find("ShopCamera");
        m_userDataScreen = GameObject.Find("UserDataBar").GetComponent<UserDataScreen>();
        m_garageScreen = GameObject.Find("GarageScreen").GetComponent<GarageScreen>();
        m_map_Screen = GameObject.Find("MapScreen").GetComponent<MapScreen>();
        m_upgradeScreen = GameObject.Find("UpgradeScreen").GetComponent<UpgradeScreen>();
        m_robotCardsScreen = GameObject.Find("RobotCardsScreen").GetComponent<RobotCardsScreen>();
        m_oneTimeDealScreen = GameObject.Find("OneTimeDealScreen").GetComponent<OneTimeDealScreen>();
        m_settingsPopupScreen = GameObject.Find("SettingsPopupScreen").GetComponent<SettingsPopupScreen>();
        m_achievementsPopupScreen = GameObject.Find("AchievementsPopupScreen").GetComponent<AchievementsPopupScreen>();
        m_dynamicRobotPopupScreen = GameObject.Find("DynamicRobotPackPopUpScreen").GetComponent<DynamicRobotPackPopupScreen>();
        m_christmasPackPopupScreen = GameObject.Find("ChristmasPackPopUpScreen").GetComponent<ChristmasPackPopupScreen>();
        m_ShopPopupScreen = GameObject.Find("ShopPopupScreen").GetComponent<ShopPopupScreen>();
        m_languagePopUp = GameObject.Find("LanguagePopUp").GetComponent<LanguagePopUp>();
        m_creditsPopUp = GameObject.Find("CreditsPopup").GetComponent<CreditsPopUp>();
        m_helpPopUp = GameObject.Find("HelpPopUp").GetComponent<HelpPopUp>();
        m_leagueFightInfoPopupScreen = GameObject.Find("LeagueFightInfoPopupScreen").GetComponent<LeagueFightInfoPopupScreen>();
        m_leagueFightResultScreen = GameObject.Find("LeagueFightResultScreen").GetComponent<LeagueFightResultScreen>();
        m_buffPopupScreen = GameObject.Find("BuffPopUpScreen").GetComponent<BuffPopupScreen>();
        m_fightModePopup = GameObject.Find("FightModePopup").GetComponent<FightModePopupScreen>();
        m_inAppSuccessPopupScreen = GameObject.Find("InAppSuccessPopup").GetComponent<InAppSuccessPopup>();
        m_playerProfileScreen = GameObject.Find("PlayerProfilePopupScreen").GetComponent<PlayerProfilePopupScreen>();
        m_exhibitionFightPopupScreen = GameObject.Find("ExhibitionFightPopUpScreen").GetComponent<ExhibitionFightPopupScreen>();
        m_exhibitionFightResultScreen = GameObject.Find("ExhibitionFightResultScreen").GetComponent<ExhibitionFightResultScreen>();
        m_eventFightPopupScreen = GameObject.Find("EventFightInfoPopupScreen").GetComponent<EventFightInfoPopupScreen>();
        m_eventFightResultScreen = GameObject.Find("EventFightResultScreen").GetComponent<EventFightResultScreen>();
		m_specialEventFightPopupScreen = GameObject.Find("SpecialEventFightInfoPopupScreen").GetComponent<SpecialEventFightInfoPopupScreen>();
		m_specialEventFightResultScreen = GameObject.Find("SpecialEventFightResultScreen").GetComponent<SpecialEventFightResultScreen>();		
		m_restrictionFightPopupScreen = GameObject.Find("RestrictionFightInfoPopupScreen").GetComponent<RestrictionFightInfoPopupScreen>();
		m_restrictionFightResultScreen = GameObject.Find("RestrictedFightResultScreen").GetComponent<RestrictedFightResultScreen>();
        m_redeemCodePopup = GameObject.Find("RedeemCodePopUp").GetComponent<RedeemCodePopUp>();
        m_levelUpPopupScreen = GameObject.Find("LevelUpPopUp").GetComponent<LevelUpPopup>();
        m_rateusPopupScreen = GameObject.Find("RateUsPopup").GetComponent<RateUsPopUp>();
        m_eventRewardScreen = GameObject.Find("EventRewardScreen").GetComponent<EventRewardScreen>();
        m_intermediatePopup = GameObject.Find("IntermediatePopUp").GetComponent<IntermediatePopup>();
        m_leagueChampionShipFeedback = GameObject.Find("LeagueChampionshipFeedback").GetComponent<ChampionshipFeedback>();
        m_gameStopFeedback = GameObject.Find("GameStopFeedback").GetComponent<GameStopFeedback>();
        m_singleDynamicRobotPopupScreen = GameObject.Find("SingleDynamicRobotPopUpScreen").GetComponent<SingleDynamicRobotPopupScreen>();
        // transform.Find looks only among this object's children, and unlike GameObject.Find it
        // also finds inactive ones.
        m_fadeIn = transform.Find("fadein").GetComponent<GameNotificationEffect>();
        m_fadeOut = transform.Find("fadeout").GetComponent<GameNotificationEffect>();
        // The only lookup here that tolerates a missing object. A missing light leaves
        // m_mapDirectionalLight null.
        GameObject dirLight = GameObject.Find("map_Directional light");
        if (dirLight != null)
            m_mapDirectionalLight = dirLight.GetComponent<Light>();
    }

    protected override void Start()
    {
        base.Start();
        // The robot is loaded before HideAllScreens, and every screen is hidden before one main
        // screen is chosen below.
        GarageScreenObject.LoadRobot();
        HideAllScreens();

        // Passed as the second argument of PlayBgMusic in the fight branches, where it is always
        // set to 1. The NONE branch passes the literal 1.1 instead.
        float musicFadeInDuration = 0.0f;

        // Every fight branch has the same shape: fade out, start the music if the player NPC is
        // done, then open that fight's result screen if a result was recorded, or the map if not.
        // NONE is the fresh-start case and goes through the FTUE checks instead.
        switch (Globals.FightCategory)
        {
            case eFightCategory.NONE:
        #region none
                // Background music starts here only once the player NPC has been shown. Otherwise
                // Start leaves the music alone.
                if (NPCManager.doneShowingPlayerNPC)
                {
                  StartCoroutine(AudioManager.Instance.PlayBgMusic(Globals.MusicFadeInDuration_GarageScene, 1.1f));
                }
                // Re-arms the splash fade below, so every entry with no fight category plays it.
                m_isMenuLoadedOnStart = true;

                if (!FTUE.Instance.IsFTUEComplete)
                {
                    // While the FTUE is unfinished, only the INTRO_HIT_LIST stage opens on the
                    // map. Every other unfinished stage, like a finished FTUE, opens the garage.
                    if (FTUE.Instance.CurrentStageFTUE == eFTUE_STAGE.INTRO_HIT_LIST)
                        ShowMenuScreen("MapScreen");
                    else
                        ShowMenuScreen("GarageScreen");
                }
                else
                {
                    ShowMenuScreen("GarageScreen");
                }
        #endregion
                break;

            case eFightCategory.TUTORIAL_FIGHT:
        #region tutorial_fight
                // The fight branches run a fade-out at once, with no completion callback.
                m_fadeOut.Activate(null);
                musicFadeInDuration = 1f;
                if (NPCManager.doneShowingPlayerNPC)
                {                   
                    StartCoroutine(AudioManager.Instance.PlayBgMusic(Globals.MusicFadeInDuration_GarageScene,musicFadeInDuration));
                }
                ShowMenuScreen("MapScreen");
        #endregion
                break;
			case eFightCategory.RESTRICTION_FIGHT:
		#region restrictionfight
				m_fadeOut.Activate(null);
                musicFadeInDuration = 1f;
                if (NPCManager.doneShowingPlayerNPC)
                {                    
                    StartCoroutine(AudioManager.Instance.PlayBgMusic(Globals.MusicFadeInDuration_GarageScene,musicFadeInDuration));
                }
				
				// FightResult NONE means no result was recorded, for example after a fight left
				// early, so the map opens instead of the result screen.
				if(Globals.FightResult != eFightResult.NONE)
				{
					ShowMenuScreen("RestrictionFightResultScreen");
				}
				else
				{
					ShowMenuScreen("MapScreen");
				}
		#endregion
				break;

            case eFightCategory.LEAGUE_FIGHT:
        #region league_fight
                m_fadeOut.Activate(null);
                musicFadeInDuration = 1f;
                if (NPCManager.doneShowingPlayerNPC)
                {
                    StartCoroutine(AudioManager.Instance.PlayBgMusic(Globals.MusicFadeInDuration_GarageScene,musicFadeInDuration));
                }
                // Example: returning from a league fight with any recorded result opens
                // LeagueFightResultScreen. With FightResult NONE the map opens.
                if (Globals.FightResult != eFightResult.NONE)
                {
                    ShowMenuScreen("LeagueFightResultScreen");
                }
                else
                {
                    ShowMenuScreen("MapScreen");
                }
        #endregion

                break;

            case eFightCategory.QUICK_FIGHT:
        #region quick_fight
                m_fadeOut.Activate(null);
                musicFadeInDuration = 1f;
                if (NPCManager.doneShowingPlayerNPC)
                {
                    StartCoroutine(AudioManager.Instance.PlayBgMusic(Globals.MusicFadeInDuration_GarageScene, musicFadeInDuration));
                }

                if (Globals.FightResult != eFightResult.NONE)
                {
                    // No quick fight result screen is part of the menu, so the map opens.
                    ShowMenuScreen("MapScreen");
                }
                else
                {
                    ShowMenuScreen("MapScreen");
                }
        #endregion
                break;

            case eFightCategory.EXHIBITION_FIGHT:
        #region exhibition_fight
                m_fadeOut.Activate(null);
                musicFadeInDuration = 1f;
                if (NPCManager.doneShowingPlayerNPC)
                {
                    StartCoroutine(AudioManager.Instance.PlayBgMusic(Globals.MusicFadeInDuration_GarageScene, musicFadeInDuration));
                }

                if (Globals.FightResult != eFightResult.NONE)
                {
                    ShowMenuScreen("ExhibitionFightResultScreen");
                }
                else
                {
                    ShowMenuScreen("MapScreen");
                }
        #endregion

                break;

            case eFightCategory.EVENT_FIGHT:
        #region event_fight
                m_fadeOut.Activate(null);
                musicFadeInDuration = 1f;
                if (NPCManager.doneShowingPlayerNPC)
                {
                    StartCoroutine(AudioManager.Instance.PlayBgMusic(Globals.MusicFadeInDuration_GarageScene, musicFadeInDuration));
                }

                if (Globals.FightResult != eFightResult.NONE)
                {
                    ShowMenuScreen("EventFightResultScreen");
                }
                else
                {
                    ShowMenuScreen("MapScreen");
                }
        #endregion

                break;
			
			case eFightCategory.SPECIAL_EVENT_FIGHT:
        #region special_event_fight
                m_fadeOut.Activate(null);
                musicFadeInDuration = 1f;
                if (NPCManager.doneShowingPlayerNPC)
                {
                    StartCoroutine(AudioManager.Instance.PlayBgMusic(Globals.MusicFadeInDuration_GarageScene, musicFadeInDuration));
                }

                if (Globals.FightResult != eFightResult.NONE)
                {
                    ShowMenuScreen("SpecialEventFightResultScreen");
                }
                else
                {
                    ShowMenuScreen("MapScreen");
                }
        #endregion

                break;
            case eFightCategory.PvP_FIGHT:
            #region PvP_fight
                m_fadeOut.Activate(null);
                musicFadeInDuration = 1f;
                if (NPCManager.doneShowingPlayerNPC)
                {
                    StartCoroutine(AudioManager.Instance.PlayBgMusic(Globals.MusicFadeInDuration_GarageScene, musicFadeInDuration));
                }

                if (Globals.FightResult != eFightResult.NONE)
                {
                    // No PvP result screen is part of the menu either, so the map opens.
                    ShowMenuScreen("MapScreen");
                }
                else
                {
                    ShowMenuScreen("MapScreen");
                }
        #endregion
                break;
        }

        // The splash fade-in runs only on the first load or after a no-category entry. Otherwise
        // the splash is hidden at once.
        if (m_isMenuLoadedOnStart)
        {
            // Held true during the fade, so IsCameraInteractionPossible returns false and the
            // camera cannot be moved under the splash.
            m_bAnyPopupVisible = true;
            // When the fade-in finishes: hide the splash, release the popup flag, fade back out,
            // then start the camera zoom 0.2 seconds later.
            m_fadeIn.Activate(() =>
            {
                transform.Find("game_splash").gameObject.SetActive(false);
                m_bAnyPopupVisible = false;
                m_fadeOut.Activate(null);
                // Invoke finds the method by its name string, so renaming StartCameraTransition
                // means changing this string too.
                Invoke("StartCameraTransition", 0.2f);
            });
            // Cleared at once, before the fade completes. A second Start in the same session skips
            // the splash unless the NONE branch sets the flag again.
            m_isMenuLoadedOnStart = false;
        }
        else
        {
            // With no startup fade, the splash object is simply hidden.
            transform.Find("game_splash").gameObject.SetActive(false);
        }

	    eTierType minResult = eTierType.TIER_I;
	    switch (PlayerGeneration.Instance.PlayerCurrentGen)
	    {
		    case eGenerationType.G_II:
			    minResult = eTierType.TIER_II;
			    break;
		    case eGenerationType.G_III:
			    minResult = eTierType.TIER_III;
			    break;
		    case eGenerationType.G_IV:
			    minResult  = eTierType.TIER_IV;
			    break;
	    }
    }


    private void ShowResultScreen()
    {
       

        ShowPopupScreen(m_resultScreenToOpen);
    }

    private void StartCameraTransition()
    {
        // Sets a zoom velocity of -0.5 on the garage orbit camera. The shown code runs this only
        // through the delayed Invoke in Start.
        m_garageCamera.zoomVelocity = -0.5f;
    }

    protected override void Update()
    {
        base.Update();
        // In Unity the Android back button is reported as KeyCode.Escape, so this handles both.
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            ProcessBackButton();
        }
    }
	
	private void OnApplicationPause (bool pause)
	{
		if (pause)
		{
		}
		else
		{
		}
	}
	

    /// <summary>
    /// Handles one back press by closing the topmost thing that is open, in a fixed order of
    /// checks. The first match wins and the rest are skipped. When nothing is left to close, it
    /// asks whether to quit.
    /// </summary>
    void ProcessBackButton()
    {
        // Back does nothing at the START stage of the FTUE.
        if (FTUE.Instance.CurrentStageFTUE == eFTUE_STAGE.START)
            return;
        HelpBubble.HideBubble();
        // While the FTUE is unfinished, back can only close the NPC, close a generic popup, or
        // offer to quit. The menu layers below are never closed during the FTUE.
        if (FTUE.Instance.IsFTUEComplete == false)
        {
            if (NPCManager.IsNPCVisible == true)
            {
                NPCManager.Instance.CloseButtonDelegate(null);
                return;
            }
            else
            {

                if (GenericPopup.IsAnyPopupVisible)
                {
                    // Each sound call first checks that the SFX dictionary has entries. If it were
                    // empty, the key lookup would throw KeyNotFoundException.
                    if (UISFXHelper.uiSfxDict.Count > 0)
                        AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_HOME_EXIT"], Globals.SFXVol, false, "amtag_SFX");

                    GenericPopup.HidePopup();
                }
                else
                {
                    if (UISFXHelper.uiSfxDict.Count > 0)
                        AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_HOME_EXIT"], Globals.SFXVol, false, "amtag_SFX");

                    HelpBubble.HideBubble();
                    // No generic popup is open, so back during the FTUE brings up the yes/no quit
                    // prompt.
                    GenericPopup.ShowPopup(GetTextById("android_exit_popup_title"), GetTextById("android_exit_popup_msg"), string.Empty, string.Empty,
                        GenericPopup.PopupType.YesNo, delegate(string status)
                        {
                            if (UISFXHelper.uiSfxDict.Count > 0)
                                AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_BUTTON_TAP_QUICK"], Globals.SFXVol, false, "amtag_SFX");

                            // Only the status "yes" quits the application. Any other answer just
                            // lets the prompt close.
                            if (status == "yes")
                            {
                                Application.Quit();
                            }
                            return;
                        }, false);
                }
                return;
            }

        }

        // With the FTUE finished, the checks run from topmost to lowest: NPC, tag-line editor,
        // generic popup, mini popup, popup, drawer, then main screen.
        if (NPCManager.IsNPCVisible == true)
        {
            NPCManager.Instance.CloseButtonDelegate(null);
        }
        else if (EditTagLinePopup.IsPopupVisible == true)
        {
            // If no PlayerDisplayName is stored, back does not close the tag-line popup and offers
            // to quit instead. The popup stays open while the name is empty.
            if (string.IsNullOrEmpty(CustomPlayerPref.GetString("PlayerDisplayName", string.Empty)))
            {
                GenericPopup.ShowPopup(GetTextById("android_exit_popup_title"), GetTextById("android_exit_popup_msg"), string.Empty, string.Empty,
                        GenericPopup.PopupType.YesNo, delegate(string status)
                        {
                            if (UISFXHelper.uiSfxDict.Count > 0)
                                AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_BUTTON_TAP_QUICK"], Globals.SFXVol, false, "amtag_SFX");

                            if (status == "yes")
                            {
                                Application.Quit();
                            }
                            return;
                        }, false);
            }
            else
            {
                if (UISFXHelper.uiSfxDict.Count > 0)
                    AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_HOME_EXIT"], Globals.SFXVol, false, "amtag_SFX");

                EditTagLinePopup.HidePopup();
            }
        }
        else if (GenericPopup.IsAnyPopupVisible == true)
        {
            if (UISFXHelper.uiSfxDict.Count > 0)
                AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_HOME_EXIT"], Globals.SFXVol, false, "amtag_SFX");

            // Generic popups are closed here with HidePopupUsingBack. ShowMenuScreen and
            // ShowPopupScreen call HidePopup.
            GenericPopup.HidePopupUsingBack();
        }
        else if (m_currentMiniPopupScreen != null)
        {
            if (UISFXHelper.uiSfxDict.Count > 0)
                AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_HOME_EXIT"], Globals.SFXVol, false, "amtag_SFX");

            // Clears the mini popup layer. The popup flag stays set if a full popup is still
            // current.
            HideMiniPopupScreen();
        }
        else if (m_currentPopupScreen != null)
        {
            if (UISFXHelper.uiSfxDict.Count > 0)
                AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_HOME_EXIT"], Globals.SFXVol, false, "amtag_SFX");

            // The popup layer is cleared only if the popup's HideScreen returns true; see
            // HidePopupScreen.
            HidePopupScreen();
        }
        else if (m_currentDrawer != null)
        {
            if (UISFXHelper.uiSfxDict.Count > 0)
                AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_HOME_EXIT"], Globals.SFXVol, false, "amtag_SFX");

            HideDrawerScreen();
        } else if (m_currentScreen != null)
        {
            if (UISFXHelper.uiSfxDict.Count > 0)
                AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_HOME_EXIT"], Globals.SFXVol, false, "amtag_SFX");


            // The four fight result screens take two presses. While WaitTime is nonzero the first
            // press sets it to zero; the next press acts as the continue button. Example: WaitTime
            // 2.5, press sets it to 0, second press calls ContinueButton.
            if (m_currentScreen == m_leagueFightResultScreen)
            {
                if (m_leagueFightResultScreen.WaitTime != 0.0f)
                {
                    m_leagueFightResultScreen.WaitTime = 0.0f;
                }
                else m_leagueFightResultScreen.ContinueButton();
            }
            else if (m_currentScreen == m_eventFightResultScreen)
            {
                if (m_eventFightResultScreen.WaitTime != 0.0f)
                {
                    m_eventFightResultScreen.WaitTime = 0.0f;
                }
                else m_eventFightResultScreen.ContinueButton();
            }
            else if (m_currentScreen == m_restrictionFightResultScreen)
            {
                if (m_restrictionFightResultScreen.WaitTime != 0.0f)
                {
                    m_restrictionFightResultScreen.WaitTime = 0.0f;
                }
                else m_restrictionFightResultScreen.ContinueButton();
            }
            else if (m_currentScreen == m_specialEventFightResultScreen)
            {
                if (m_specialEventFightResultScreen.WaitTime != 0.0f)
                {
                    m_specialEventFightResultScreen.WaitTime = 0.0f;
                }
                else 
                    m_specialEventFightResultScreen.ContinueButton();
            }

            else
            if (m_currentScreen.BackScreenName() != string.Empty)
            {
                // A main screen that names a back screen is swapped for it through the full
                // ShowMenuScreen path.
                ShowMenuScreen(m_currentScreen.BackScreenName());
            }
            else
            {
                // With no back target on the main screen, back asks whether to quit.
                GenericPopup.ShowPopup(GetTextById("android_exit_popup_title"), GetTextById("android_exit_popup_msg"), string.Empty, string.Empty,
                        GenericPopup.PopupType.YesNo, delegate(string status)
                        {
                            if (UISFXHelper.uiSfxDict.Count > 0)
                                AudioManager.PlayClip(UISFXHelper.uiSfxDict["_UI_BUTTON_TAP_QUICK"], Globals.SFXVol, false, "amtag_SFX");

                            if (status == "yes")
                            {
                                Application.Quit();
                            }
                            return;
                        }, false);
            }
        }
    }

    /// <summary>
    /// Unity calls this after a scene loads. The delayed call is made by name after 2 seconds.
    /// </summary>
    void OnLevelWasLoaded(int level)
    {
        Invoke("CallAnyGaragePlacement", 2.0f);

    }

    void CallAnyGaragePlacement()
    {
    }

    #endregion

    #region PUBLIC ACCESSORS

    /// <summary>
    /// The accessors below return the references cached in Awake, so other code can reach screens
    /// without searching by name.
    /// </summary>
    public IntermediatePopup IntermediateScreen
    {
        get
        {
            return m_intermediatePopup;
        }
    }

    public RobotCardsScreen RobotsCardsScreen
    {
        get
        {
            return m_robotCardsScreen;
        }
    }

    public OneTimeDealScreen OneTimeDealScreen
    {
        get
        {
            return m_oneTimeDealScreen;
        }
    }
    public ChampionshipFeedback LeagueChampionShipFeedback
    {
        get
        {
            return m_leagueChampionShipFeedback;
        }
    }

    public UpgradeScreen UpgradePopUp
    {
        get
        {
            return m_upgradeScreen;
        }
    }

    /// <summary>
    /// This property gives the User Data Screen Object.
    /// </summary>
    public UserDataScreen UserDataScreenObject
    {
        get
        {
            return m_userDataScreen;
        }
    }

    /// <summary>
    /// True while a drawer, popup or mini popup holds the flag, and during the startup fade.
    /// </summary>
    public bool IsAnyPopUpVisible
    {
        get
        {
            return m_bAnyPopupVisible;
        }
    }

    /// <summary>
    /// Start uses this to load the robot before hiding the screens.
    /// </summary>
    public GarageScreen GarageScreenObject
    {
        get
        {
            return m_garageScreen;
        }
    }

    public LeagueFightInfoPopupScreen LeagueFightInfoPopUp
    {
        get
        {
            return m_leagueFightInfoPopupScreen;
        }
    }

    public LeagueFightResultScreen LeagueFightResultPopUp
    {
        get
        {
            return m_leagueFightResultScreen;
        }
    }

    public EventFightInfoPopupScreen EventFightInfoPopUp
    {
        get
        {
            return m_eventFightPopupScreen;
        }
    }

	public SpecialEventFightInfoPopupScreen SpecialEventPopUp
	{
		get
		{
			return m_specialEventFightPopupScreen;
		}
	}

	public RestrictionFightInfoPopupScreen RestrictionFightInfoPopUp
	{
		get
		{
			return m_restrictionFightPopupScreen;
		}
	}	

    public RestrictedFightResultScreen RestrictedFightResultScreen
    {
        get
        {
            return m_restrictionFightResultScreen;
        }
    }

    public EventFightResultScreen EventFightResultPopup
    {
        get
        {
            return m_eventFightResultScreen;
        }
    }

    public SpecialEventFightResultScreen SpecialEventFightResultPopup
    {
        get
        {
            return m_specialEventFightResultScreen;
        }
    }

    public DynamicRobotPackPopupScreen DynamicRobotPopUp
    {
        get
        {
            return m_dynamicRobotPopupScreen;
        }
    }

    public SingleDynamicRobotPopupScreen SingleDynamicRobotPopupScreen
    {
        get
        {
            return m_singleDynamicRobotPopupScreen;
        }
    }
    public ChristmasPackPopupScreen ChristmasPackPopUp
    {
        get
        {
            return m_christmasPackPopupScreen;
        }
    }

    public ExhibitionFightPopupScreen ExhibitionFightInfoPopup
    {
        get { return m_exhibitionFightPopupScreen; }
    }

    public ExhibitionFightResultScreen ExhibitionFightResultPopup
    {
        get
        {
            return m_exhibitionFightResultScreen;
        }
    }

    public LevelUpPopup LevelUpPopUp
    {
        get
        {
            return m_levelUpPopupScreen;
        }
    }

    #endregion

    #region PROPERTIES

    /// <summary>
    /// Reads the static m_currentScreen, so every instance reports the same main screen.
    /// </summary>
    public IMenuScreen CurrentScreen { get { return m_currentScreen; } }
    public IMenuScreen CurrentPopUpScreen { get { return m_currentPopupScreen; } }
    public IMenuScreen CurrentMiniPopUp { get { return m_currentMiniPopupScreen; } }
    public RedeemCodePopUp RedeemPopUp { get { return m_redeemCodePopup; } }
    public IMenuScreen CurrentDrawer { get { return m_currentDrawer; } }
    public MapScreen MapScreenObject { get { return m_map_Screen; } }
    public ShopPopupScreen ShopScreen { get { return m_ShopPopupScreen; } }
    public SettingsPopupScreen SettingScreen { get { return m_settingsPopupScreen; } }

    public BuffPopupScreen BuffPopUp { get { return m_buffPopupScreen; } }

    public InAppSuccessPopup InAppSuccessPopUp { get { return m_inAppSuccessPopupScreen; } }

    public PlayerProfilePopupScreen PlayerProfileScreen { get { return m_playerProfileScreen; } }

    public EventRewardScreen EventRewardPopUp { get { return m_eventRewardScreen; } }

    /// <summary>
    /// Camera control is allowed only on the garage or map main screen. Any one of the later checks
    /// turns it off: a menu overlay, the BUY_ROBOT_STAGE FTUE stage, a visible NPC, the hit list,
    /// or a generic popup.
    /// </summary>
    public bool IsCameraInteractionPossible
    {
        get
        {
            bool bIsCameraInteractionPossible = false;

            if (m_currentScreen == m_garageScreen || m_currentScreen == m_map_Screen)
                bIsCameraInteractionPossible = true;

            if (m_bAnyPopupVisible)
                bIsCameraInteractionPossible = false;

            if (FTUE.Instance.CurrentStageFTUE == eFTUE_STAGE.BUY_ROBOT_STAGE)
                bIsCameraInteractionPossible = false;

            if (NPCManager.IsNPCVisible)
                bIsCameraInteractionPossible = false;

            if (HitList.IsVisible)
                bIsCameraInteractionPossible = false;

            if (GenericPopup.IsAnyPopupVisible)
                bIsCameraInteractionPossible = false;

            return bIsCameraInteractionPossible;
        }
    }
    #endregion

    #region PUBLIC FUNCTIONS

    /// <summary>
    /// Passes disableOnComplete through to the effect. Start uses the one-argument Activate with a
    /// callback only.
    /// </summary>
    public void FadeIn(bool disableOnComplete, Action callback)
    {
        m_fadeIn.Activate(disableOnComplete, callback);
    }

    public void FadeOut(bool disableOnComplete, Action callback)
    {
        m_fadeOut.Activate(disableOnComplete, callback);
    }

    /// <summary>
    /// Each switch sets all three cameras, so the final state does not depend on which camera was
    /// active before.
    /// </summary>
    public void SwitchToGarageCamera()
    {
        m_garageCamera.gameObject.SetActive(true);
        m_robotShopCamera.SetActive(false);
        m_cardCamera.SetActive(false);
    }
    public void SwitchToRobotShopCamera()
    {
        m_garageCamera.gameObject.SetActive(false);
        m_robotShopCamera.SetActive(true);
        m_cardCamera.SetActive(false);
    }
    public void SwitchToCardShopCamera()
    {
        m_garageCamera.gameObject.SetActive(false);
        m_robotShopCamera.SetActive(false);
        m_cardCamera.SetActive(true);
    }

    /// <summary>
    /// Replaces the main screen. It hides the current one, closes the generic popup, drawer, mini
    /// popup and popup, turns off the map light, then shows the screen named by screenName. A name
    /// not matched below leaves m_currentScreen pointing at the screen that was just hidden.
    /// </summary>
    public void ShowMenuScreen(string screenName)
    {
        // disable current screen.
        if (m_currentScreen != null)
        {
            // m_currentScreen still holds the old screen after this call. The shop cases below
            // read it to decide their back screen.
            m_currentScreen.HideScreen(false);
        }
        GenericPopup.HidePopup();
        // Closing the drawer, mini popup and popup also clears m_bAnyPopupVisible, so a new main
        // screen starts with no overlay marked.
        HideDrawerScreen();
        HideMiniPopupScreen();
        HidePopupScreen();


        // Turned off for every screen. Only the MapScreen case turns it back on.
        m_mapDirectionalLight.enabled = false;
        // Decide Screen
        switch (screenName)
        {
            case "GarageScreen":
                #region GarageScreen
                // Globals.MusicVol is set even when music is off. The running clip is faded to the
                // new volume over 1.5 seconds only if a clip exists and the music setting is not
                // OFF.
                Globals.MusicVol = Globals.Global_MusicVolume;
                if(AudioManager.acBGMusic != null && Globals.MusicSetting != eSettingType.OFF)
                    StartCoroutine(AudioManager.UpdateVolumeSmoothlyForClip(AudioManager.acBGMusic.name, Globals.Global_MusicVolume, 1.5f));

                

                    m_currentScreen = m_garageScreen;

                // The garage camera is made active here, and its zoom limit is restored below from
                // the value cached in Awake.
                SwitchToGarageCamera();

                m_userDataScreen.ShowScreen(false);
                m_currentScreen.ShowScreen(false);
                m_garageCamera.maxDistance = m_maxCamDistance;
                m_garageCamera.gameObject.SetActive(true);
                #endregion
                break;
            case "MapScreen":
                #region MapScreen
                // The map has its own music volume, set and faded in the same way as the garage.
                Globals.MusicVol = Globals.MapScreen_MusicVolume;
                if(AudioManager.acBGMusic != null && Globals.MusicSetting != eSettingType.OFF)
                    StartCoroutine(AudioManager.UpdateVolumeSmoothlyForClip(AudioManager.acBGMusic.name, Globals.MapScreen_MusicVolume, 1.5f));
                
                m_currentScreen = m_map_Screen;

                m_currentScreen.ShowScreen(false);

                m_userDataScreen.ShowScreen(false);
                // The map shows without the garage camera and turns on the directional light.
                m_garageCamera.gameObject.SetActive(false);
                m_mapDirectionalLight.enabled = true;
                #endregion
                break;
            case "LeagueFightResultScreen":
                #region LeagueResultScreen
                m_currentScreen = m_leagueFightResultScreen;

                // Result screens hide the user data bar, while garage, map and the shop screens
                // show it.
                m_userDataScreen.HideScreen(false);
                m_currentScreen.ShowScreen(false);
                m_garageCamera.gameObject.SetActive(false);
                #endregion
                break;
            case "EventFightResultScreen":
                #region EventResultScreen
                m_currentScreen = m_eventFightResultScreen;
                m_userDataScreen.HideScreen(false);
                m_currentScreen.ShowScreen(false);
                m_garageCamera.gameObject.SetActive(false);
                #endregion
                break;

            case "SpecialEventFightResultScreen":
                #region SpecialEventResultScreen
                m_currentScreen = m_specialEventFightResultScreen;
                m_userDataScreen.HideScreen(false);
                m_currentScreen.ShowScreen(false);
                m_garageCamera.gameObject.SetActive(false);
                #endregion
                break;

            case "ExhibitionFightResultScreen":
                #region ExhibitionResultScreen
                m_currentScreen = m_exhibitionFightResultScreen;
                m_userDataScreen.HideScreen(false);
                m_currentScreen.ShowScreen(false);
                m_garageCamera.gameObject.SetActive(false);
                #endregion
                break;
			
			case "RestrictionFightResultScreen":
				#region Restricted Event
				m_currentScreen = m_restrictionFightResultScreen;
				m_userDataScreen.HideScreen(false);
				m_currentScreen.ShowScreen(false);
			#endregion
				break;
			
            case "UpgradeScreen":
				#region Upgrade
				// BackScreen is chosen before m_currentScreen changes, so it depends on the screen
				// being left. From the map it is "MapScreen"; from anything else, another shop
				// screen included, it is "GarageScreen".
				m_upgradeScreen.BackScreen = (m_currentScreen == m_map_Screen ? "MapScreen" : "GarageScreen");
                m_currentScreen = m_upgradeScreen;
                
                m_userDataScreen.ShowScreen(false);
                m_currentScreen.ShowScreen(false);
                m_garageCamera.gameObject.SetActive(false);
                // The card shop camera also disables the garage camera, so the line above and this
                // call leave the same state.
                SwitchToCardShopCamera();
                #endregion
                break;
            case "RobotCardsScreen":
                #region RobotsCards
                m_robotCardsScreen.BackScreen = (m_currentScreen == m_map_Screen ? "MapScreen" : "GarageScreen");
                m_currentScreen = m_robotCardsScreen;
                // Robot cards and the one-time deal share the robot shop camera.
                SwitchToRobotShopCamera();

                m_userDataScreen.ShowScreen(false);
                m_currentScreen.ShowScreen(false);
                #endregion
                break;

            case "OneTimeDealScreen":
                #region OneTimeDeal
                m_oneTimeDealScreen.BackScreen = (m_currentScreen == m_map_Screen ? "MapScreen" : "GarageScreen");
                m_currentScreen = m_oneTimeDealScreen;
                SwitchToRobotShopCamera();

                m_userDataScreen.ShowScreen(false);
                m_currentScreen.ShowScreen(false);
                #endregion
                break;
        }

        // The help bubble is closed after every main-screen change, matched or not.
        HelpBubble.HideBubble();
    }

    /// <summary>
    /// Shows the drawer layer. Only "IntermediatePopUp" is matched. Any other name leaves
    /// m_currentDrawer as it was, and that value is shown again.
    /// </summary>
    public void ShowDrawerScreen(string drawerName)
    {
        // disable current screen.
        if (m_currentDrawer != null)
        {
            // The previous drawer is hidden but stays assigned until the switch replaces it.
            m_currentDrawer.HideScreen(false);
        }

        // Decide Screen
        switch (drawerName)
        {
            case "IntermediatePopUp":
                #region Drawer
                m_currentDrawer = m_intermediatePopup;
                #endregion
                break;
        }
        m_currentDrawer.ShowScreen(false);
        // Any shown drawer marks an overlay, which blocks camera interaction.
        m_bAnyPopupVisible = true;
        HelpBubble.HideBubble();
    }

    /// <summary>
    /// Closes the drawer layer. The popup flag is cleared here without checking the popup or mini
    /// popup fields, while HidePopupScreen and HideMiniPopupScreen each check one other layer
    /// first.
    /// </summary>
    public void HideDrawerScreen()
    {
        if (m_currentDrawer != null)
        {
            m_currentDrawer.HideScreen(false);
            m_currentDrawer = null;
        }

        m_bAnyPopupVisible = false;
        HelpBubble.HideBubble();
    }

    /// <summary>
    /// Shows a small popup above the others. The names matched are "BuffPopUpScreen",
    /// "InAppSuccessPopUp", "RedeemCodePopUp" and "LevelUpPopup". An unmatched name shows whatever
    /// m_currentMiniPopupScreen held before.
    /// </summary>
    public void ShowMiniPopupScreen(string miniPopupScreenName)
    {
        // disable current screen.
        if (m_currentMiniPopupScreen != null)
        {
            m_currentMiniPopupScreen.HideScreen(false);
        }
        // Decide Screen
        switch (miniPopupScreenName)
        {
            case "BuffPopUpScreen":
                #region BuffPopup
                m_currentMiniPopupScreen = m_buffPopupScreen;
                #endregion
                break;
            case "InAppSuccessPopUp":
                #region InAppSuccess
                m_currentMiniPopupScreen = m_inAppSuccessPopupScreen;
                #endregion
                break;

            case "RedeemCodePopUp":
                #region Redeem Code
                m_currentMiniPopupScreen = m_redeemCodePopup;
                #endregion
                break;

            case "LevelUpPopup":
                #region Level Up
                m_currentMiniPopupScreen = m_levelUpPopupScreen;
                #endregion
                break;
        }
        m_currentMiniPopupScreen.ShowScreen(false);
        m_bAnyPopupVisible = true;
        HelpBubble.HideBubble();
    }

    /// <summary>
    /// Hides and forgets the mini popup. If a full popup is still current, the overlay flag stays
    /// set for it.
    /// </summary>
    public void HideMiniPopupScreen()
    {
        if (m_currentMiniPopupScreen != null)
        {
            m_currentMiniPopupScreen.HideScreen(false);
            m_currentMiniPopupScreen = null;
        }

        if (m_currentPopupScreen == null)
            m_bAnyPopupVisible = false;
    }

    /// <summary>
    /// Replaces the popup layer. A popup already open is hidden with true, generic and mini popups
    /// are closed, the named popup is chosen, and it is shown with the same flag. m_popupVisible is
    /// updated only at the end, so inside the switch it still names the previous popup.
    /// </summary>
    public void ShowPopupScreen(string popupScreenName)
    {
        // isReplacingPopup is true only when one popup replaces another. The same flag goes to
        // both the hide call and the show call.
        bool isReplacingPopup = false;
        // disable current screen.
        if (m_currentPopupScreen != null)
        {
            // The flag is true only when one popup replaces another. Example: Settings open, then
            // Shop requested, so Settings is hidden with true and Shop is shown with true.
            isReplacingPopup = true;
            m_currentPopupScreen.HideScreen(isReplacingPopup);
        }

        GenericPopup.HidePopup();

        // The mini popup is closed before the new popup appears.
        HideMiniPopupScreen();
        // Decide Screen
        switch (popupScreenName)
        {
            case "SettingsPopupScreen":
                #region Settings
                m_currentPopupScreen = m_settingsPopupScreen;
                #endregion
                break;
            case "AchievementsPopupScreen":
                #region Achievements
                m_currentPopupScreen = m_achievementsPopupScreen;
                #endregion
                break;
            case "DynamicRobotPopupScreen":
                #region Dynamic Robot PopUp    
                
                m_currentPopupScreen = m_dynamicRobotPopupScreen;
                #endregion
                break;

            case "ChristmasPackPopupScreen":
                #region Christmas PopUp
                m_currentPopupScreen = m_christmasPackPopupScreen;
                #endregion
                break;

            case "ShopPopupScreen":
                #region Shop
                // Records the popup being replaced as the shop's return target. Example: Settings
                // open, then "ShopPopupScreen" sets BackToPopupName to "SettingsPopupScreen".
                // Opening the shop from the shop keeps the earlier target.
                if (m_popupVisible != "ShopPopupScreen")
                {
                    m_ShopPopupScreen.BackToPopupName = m_popupVisible;
                }
                    m_currentPopupScreen = m_ShopPopupScreen;
                #endregion
                break;
            case "LanguagePopUp":
                #region Language
                m_currentPopupScreen = m_languagePopUp;
                #endregion
                break;
            case "CreditsPopUp":
                #region Credits
                m_currentPopupScreen = m_creditsPopUp;
                // The credits popup is the only popup that also hides the user data bar.
                m_userDataScreen.HideScreen(false);
                #endregion
                break;
            case "HelpPopUp":
                #region Help
                m_currentPopupScreen = m_helpPopUp;
                #endregion
                break;
            // League Fight.
            case "LeagueFightPopupScreen":
                #region League Fight Popup
                m_currentPopupScreen = m_leagueFightInfoPopupScreen;
                #endregion
                break;
            case "FightModePopup":
                #region Select Fight Mode Popup
                m_currentPopupScreen = m_fightModePopup;
                #endregion
                break;

            case "ExhibitionFightPopup":
                #region Exhibition Fight PopUp
                m_currentPopupScreen = m_exhibitionFightPopupScreen;
                #endregion
                break;

            case "EventFightPopup":
                #region Event Fight PopUp
                m_currentPopupScreen = m_eventFightPopupScreen;
                #endregion
                break;

            case "SpecialEventFightPopup":
                #region Special Event Fight PopUp
                m_currentPopupScreen = m_specialEventFightPopupScreen;
                #endregion
                break;

			case "RestrictionFightPopUp":
				#region RestrictionFight
				m_currentPopupScreen = m_restrictionFightPopupScreen;
				#endregion
				break;
            
            case "RateUsPopup":
                #region Rate Us Popup
                m_currentPopupScreen = m_rateusPopupScreen;
                #endregion
                break;

            case "EventRewardScreen":
                #region Event-Reward-Screen
                m_currentPopupScreen = m_eventRewardScreen;
                break;
            #endregion

            case "LeagueChampionShipFeedback" :
                #region LeagueChampionshipFeedback
                m_currentPopupScreen = m_leagueChampionShipFeedback;
                break;
            #endregion

            case "PlayerProfilePopupScreen":
                // The profile's back name is the popup it replaced, or empty when none was open.
                if (m_popupVisible != null)
                    m_playerProfileScreen.pBackScreenName = m_popupVisible;
                    
                m_currentPopupScreen = m_playerProfileScreen;
                break;

            case "SingleDynamicRobotPopUpScreen":
                m_currentPopupScreen = m_singleDynamicRobotPopupScreen;
                break;
        }

        // A name not matched above shows whatever popup was current before, and the name is still
        // recorded below.
        m_currentPopupScreen.ShowScreen(isReplacingPopup);
        // Recorded after showing so the next call can see which popup this one replaces.
        m_popupVisible = popupScreenName;
        m_bAnyPopupVisible = true;
        HelpBubble.HideBubble();
    }

    public void ShowRateUs()
    {
        // The rate-us popup opens only when the online features do not have the Android rate-us
        // disabled.
        if (Globals.OnlineFeatures.IsRateUsDisableAndroid == false)
        {
            ShowPopupScreen("RateUsPopup");
        }
    }

    /// <summary>
    /// Chooses at most one NPC tip after the FTUE. A robot deal comes first, once more than
    /// SHOW_DEAL_FIGHT_COUNT fights have been played this session. Otherwise, if 30 minutes have
    /// passed since the last upgrade tip and the cheapest Health, LightDamage or HeavyDamage
    /// upgrade is affordable, an upgrade tip is shown.
    /// </summary>
    public void ShowRateUpgradeResearchBuySuggestion()
    {
        if (!FTUE.Instance.IsFTUEComplete) return;
        
        if (Globals.FightCountInSession > SHOW_DEAL_FIGHT_COUNT)
        {
            // CheckRobotDeal returns an empty string when no robot qualifies or its random roll
            // fails. In that case control falls through to the upgrade tip.
            string robotName = CheckRobotDeal();
            if (!string.IsNullOrEmpty(robotName))
            {
                NPCManager.ShowPlayerSupportCharacter(GetTextById("npc_support_name"),
                string.Format(GetTextById("one_time_deal_offering"), GetTextById("robot_name_" + robotName)), InfoBubble.eCallOfAction.None,
                delegate()
                {
                    // Runs only when the player acts on the NPC bubble. It stores the robot name
                    // before opening the deal screen.
                    UserData.Instance.ClickedRobotName = robotName;
                    ShowMenuScreen("OneTimeDealScreen");
                });
                // The session fight counter is reset only when a deal is shown, so a failed roll
                // leaves it for the next check.
                Globals.FightCountInSession = 0;
                return;
            }
        }

        // The stored value is DateTime ticks as text. The default "0" gives tick zero, so the
        // first check passes the 30-minute test.
        DateTime previousTime = new DateTime(Convert.ToInt64(CustomPlayerPref.GetString("UpgradeOrResearchBuySuggestion", "0")));
        TimeSpan difference = DateTime.Now.Subtract(previousTime);

        // At most one upgrade tip per 30 minutes, counted from when the last tip was shown.
        if (difference.TotalMinutes < 30)
            return;

        InfoBubble.eCallOfAction callOfAction = InfoBubble.eCallOfAction.None;

        eUpgradeType cheapestUpgradeType = eUpgradeType.None;
        float coinsRequired = 0f;
        // Keeps the lowest gold price among stats still below MAX_UPGRADE. Example: Health 500,
        // LightDamage 300, HeavyDamage maxed, so LightDamage at 300 is chosen, and a gold balance
        // of 400 passes the check below.
        if (!UserData.Instance.SelectedRobot.IsFullyUpgraded)
        {
            callOfAction = InfoBubble.eCallOfAction.Upgrade;

            if (UserData.Instance.SelectedRobot.Stats.Health.UpgradeStage < UserData.Instance.SelectedRobot.Stats.Health.MAX_UPGRADE)
            {
                cheapestUpgradeType = eUpgradeType.Health;
                coinsRequired = UserData.Instance.SelectedRobot.Stats.Health.UpgradeStaticData.Price.Gold;
            }

            if (UserData.Instance.SelectedRobot.Stats.LightDamage.UpgradeStage < UserData.Instance.SelectedRobot.Stats.LightDamage.MAX_UPGRADE)
            {
                if (cheapestUpgradeType == eUpgradeType.None)
                {
                    cheapestUpgradeType = eUpgradeType.LightDamage;
                    coinsRequired = UserData.Instance.SelectedRobot.Stats.LightDamage.UpgradeStaticData.Price.Gold;
                }
                else
                {
                    if (UserData.Instance.SelectedRobot.Stats.LightDamage.UpgradeStaticData.Price.Gold < coinsRequired)
                    {
                        cheapestUpgradeType = eUpgradeType.LightDamage;
                        coinsRequired = UserData.Instance.SelectedRobot.Stats.LightDamage.UpgradeStaticData.Price.Gold;
                    }
                }
            }

            if (UserData.Instance.SelectedRobot.Stats.HeavyDamage.UpgradeStage < UserData.Instance.SelectedRobot.Stats.HeavyDamage.MAX_UPGRADE)
            {
                if (cheapestUpgradeType == eUpgradeType.None)
                {
                    cheapestUpgradeType = eUpgradeType.HeavyDamage;
                    coinsRequired = UserData.Instance.SelectedRobot.Stats.HeavyDamage.UpgradeStaticData.Price.Gold;
                }
                else
                {
                    if (UserData.Instance.SelectedRobot.Stats.HeavyDamage.UpgradeStaticData.Price.Gold < coinsRequired)
                    {
                        cheapestUpgradeType = eUpgradeType.HeavyDamage;
                        coinsRequired = UserData.Instance.SelectedRobot.Stats.HeavyDamage.UpgradeStaticData.Price.Gold;
                    }
                }
            }
        }

        // The cheapest gold price is taken only from Health, LightDamage and HeavyDamage here, so
        // no advice is given when none of them can be upgraded.
        if (callOfAction == InfoBubble.eCallOfAction.Upgrade && cheapestUpgradeType != eUpgradeType.None && UserData.Instance.BalanceCurrency.Gold >= coinsRequired)
        {
            // Integer Random.Range excludes its upper bound, so this picks "npc_upgrade_advice1"
            // or "npc_upgrade_advice2".
            string npc_txt_id = "npc_upgrade_advice" + UnityEngine.Random.Range(1, 3).ToString();
            NPCManager.ShowPlayerSupportCharacter(GetTextById("npc_support_name"), GetTextById(npc_txt_id), InfoBubble.eCallOfAction.Upgrade, null);

            // The timestamp is saved only when a tip was shown, so unaffordable checks do not
            // start a new 30-minute wait.
            CustomPlayerPref.SetString("UpgradeOrResearchBuySuggestion", DateTime.Now.Ticks.ToString());
        }           
    }

    /// <summary>
    /// Returns false before the FTUE is done or when the selected robot is fully upgraded.
    /// Otherwise it finds the cheapest gold price among six stats still below MAX_UPGRADE and
    /// returns whether the gold balance covers it. Example: Speed 200 is cheapest, gold 250, so the
    /// result is true.
    /// </summary>
    public bool HaveEnoughCoinsToUpgradeSelecetdRobot()
    {
        if (!FTUE.Instance.IsFTUEComplete) return false;
        
        InfoBubble.eCallOfAction callOfAction = InfoBubble.eCallOfAction.None;

        eUpgradeType cheapestUpgradeType = eUpgradeType.None;
        float coinsRequired = 0f;
        if (!UserData.Instance.SelectedRobot.IsFullyUpgraded)
        {
            callOfAction = InfoBubble.eCallOfAction.Upgrade;

            if (UserData.Instance.SelectedRobot.Stats.Health.UpgradeStage < UserData.Instance.SelectedRobot.Stats.Health.MAX_UPGRADE)
            {
                cheapestUpgradeType = eUpgradeType.Health;
                coinsRequired = UserData.Instance.SelectedRobot.Stats.Health.UpgradeStaticData.Price.Gold;
            }

            if (UserData.Instance.SelectedRobot.Stats.LightDamage.UpgradeStage < UserData.Instance.SelectedRobot.Stats.LightDamage.MAX_UPGRADE)
            {
                if (cheapestUpgradeType == eUpgradeType.None)
                {
                    cheapestUpgradeType = eUpgradeType.LightDamage;
                    coinsRequired = UserData.Instance.SelectedRobot.Stats.LightDamage.UpgradeStaticData.Price.Gold;
                }
                else
                {
                    if (UserData.Instance.SelectedRobot.Stats.LightDamage.UpgradeStaticData.Price.Gold < coinsRequired)
                    {
                        cheapestUpgradeType = eUpgradeType.LightDamage;
                        coinsRequired = UserData.Instance.SelectedRobot.Stats.LightDamage.UpgradeStaticData.Price.Gold;
                    }
                }
            }

            if (UserData.Instance.SelectedRobot.Stats.HeavyDamage.UpgradeStage < UserData.Instance.SelectedRobot.Stats.HeavyDamage.MAX_UPGRADE)
            {
                if (cheapestUpgradeType == eUpgradeType.None)
                {
                    cheapestUpgradeType = eUpgradeType.HeavyDamage;
                    coinsRequired = UserData.Instance.SelectedRobot.Stats.HeavyDamage.UpgradeStaticData.Price.Gold;
                }
                else
                {
                    if (UserData.Instance.SelectedRobot.Stats.HeavyDamage.UpgradeStaticData.Price.Gold < coinsRequired)
                    {
                        cheapestUpgradeType = eUpgradeType.HeavyDamage;
                        coinsRequired = UserData.Instance.SelectedRobot.Stats.HeavyDamage.UpgradeStaticData.Price.Gold;
                    }
                }
            }

            // Unlike ShowRateUpgradeResearchBuySuggestion, this scan also covers RevengeDamage,
            // CriticalHit and Speed.
            if (UserData.Instance.SelectedRobot.Stats.RevengeDamage.UpgradeStage < UserData.Instance.SelectedRobot.Stats.RevengeDamage.MAX_UPGRADE)
            {
                if (cheapestUpgradeType == eUpgradeType.None)
                {
                    cheapestUpgradeType = eUpgradeType.RevengeDamage;
                    coinsRequired = UserData.Instance.SelectedRobot.Stats.RevengeDamage.UpgradeStaticData.Price.Gold;
                }
                else
                {
                    if (UserData.Instance.SelectedRobot.Stats.RevengeDamage.UpgradeStaticData.Price.Gold < coinsRequired)
                    {
                        cheapestUpgradeType = eUpgradeType.RevengeDamage;
                        coinsRequired = UserData.Instance.SelectedRobot.Stats.RevengeDamage.UpgradeStaticData.Price.Gold;
                    }
                }
            }

            if (UserData.Instance.SelectedRobot.Stats.CriticalHit.UpgradeStage < UserData.Instance.SelectedRobot.Stats.CriticalHit.MAX_UPGRADE)
            {
                if (cheapestUpgradeType == eUpgradeType.None)
                {
                    cheapestUpgradeType = eUpgradeType.CriticalHit;
                    coinsRequired = UserData.Instance.SelectedRobot.Stats.CriticalHit.UpgradeStaticData.Price.Gold;
                }
                else
                {
                    if (UserData.Instance.SelectedRobot.Stats.CriticalHit.UpgradeStaticData.Price.Gold < coinsRequired)
                    {
                        cheapestUpgradeType = eUpgradeType.CriticalHit;
                        coinsRequired = UserData.Instance.SelectedRobot.Stats.CriticalHit.UpgradeStaticData.Price.Gold;
                    }
                }
            }

            if (UserData.Instance.SelectedRobot.Stats.Speed.UpgradeStage < UserData.Instance.SelectedRobot.Stats.Speed.MAX_UPGRADE)
            {
                if (cheapestUpgradeType == eUpgradeType.None)
                {
                    cheapestUpgradeType = eUpgradeType.Speed;
                    coinsRequired = UserData.Instance.SelectedRobot.Stats.Speed.UpgradeStaticData.Price.Gold;
                }
                else
                {
                    if (UserData.Instance.SelectedRobot.Stats.Speed.UpgradeStaticData.Price.Gold < coinsRequired)
                    {
                        cheapestUpgradeType = eUpgradeType.Speed;
                        coinsRequired = UserData.Instance.SelectedRobot.Stats.Speed.UpgradeStaticData.Price.Gold;
                    }
                }
            }
        }

        if (callOfAction == InfoBubble.eCallOfAction.Upgrade && UserData.Instance.BalanceCurrency.Gold >= coinsRequired)
        {
            return true;
        }

        return false;
    }

    /// <summary>
    /// Picks a random robot from the player's current tier that is not owned, not the free giveaway
    /// robot and not in the bought list. It returns an empty string when there is no candidate or
    /// the roll fails.
    /// </summary>
    public string CheckRobotDeal()
    {
        string robotName = string.Empty;

        List<string> dealList = new List<string>();

        // G_II to G_IV map to TIER_II to TIER_IV. Any other generation uses TIER_I.
        eTierType currentTier = eTierType.TIER_I;
        switch (PlayerGeneration.Instance.PlayerCurrentGen)
        {
            case eGenerationType.G_II:
                currentTier = eTierType.TIER_II;
                break;
            case eGenerationType.G_III:
                currentTier = eTierType.TIER_III;
                break;
            case eGenerationType.G_IV:
                currentTier = eTierType.TIER_IV;
                break;
        }

        // Indexing the dictionary throws KeyNotFoundException if there is no list for the tier.
        List<string> robotList = RobotDataReader.Instance.RobotListByTier[currentTier];

        // Each skip test runs in turn: owned, giveaway, bought. Only robots passing all three
        // become candidates.
        for (int i = 0; i < robotList.Count; i++)
        {
            if (UserData.Instance.OwnedRobots.Contains(robotList[i]))
                continue;

            if (FreeRobotGiveAway.Instance.GiveAwayRobotName == robotList[i])
                continue;

            if (UserData.Instance.IsRobotInBoughtList(robotList[i]))
                continue;

            dealList.Add(robotList[i]);
        }

        if (dealList.Count > 0)
        {
            // 80% chance of deal popping
            int chance = UnityEngine.Random.Range(1, 100);
            // Integer Range(1, 100) returns 1 to 99, and 1 to 79 pass, so 79 of 99 rolls offer a
            // deal.
            if (chance < 80)
            {
                // Uniform pick among the candidates. The upper bound dealList.Count is exclusive,
                // so the index stays in range.
                robotName = dealList[UnityEngine.Random.Range(0, dealList.Count)];
            }
        }

        return robotName;
    }

    /// <summary>
    /// Closes the popup layer. The popup is forgotten only if its HideScreen returns true;
    /// m_popupVisible is cleared either way, and the overlay flag is cleared only when no drawer is
    /// open.
    /// </summary>
    public void HidePopupScreen()
    {
        if (m_currentPopupScreen != null)
        {
            // A false result keeps the popup as current, so back or another hide call reaches it
            // again.
            bool isHide = m_currentPopupScreen.HideScreen(false);
            if (isHide)
            {
                m_currentPopupScreen = null;
            }
        }

        m_popupVisible = string.Empty;
        if (m_currentDrawer == null)
            m_bAnyPopupVisible = false;

        HelpBubble.HideBubble();
    }

    /// <summary>
    /// Hides every cached screen without changing any current-screen field. Start calls it before
    /// choosing the first screen. Every screen gets true except the fight mode popup and game stop
    /// feedback, which get false.
    /// </summary>
    public void HideAllScreens()
    {
        // Hide all Main screens.
        m_garageScreen.HideScreen(true);
        m_leagueFightResultScreen.HideScreen(true);
        m_eventFightResultScreen.HideScreen(true);
        m_specialEventFightResultScreen.HideScreen(true);
        m_restrictionFightResultScreen.HideScreen(true);
        m_exhibitionFightResultScreen.HideScreen(true);
        m_map_Screen.HideScreen(true);

        m_robotCardsScreen.HideScreen(true);
        m_oneTimeDealScreen.HideScreen(true);
        m_upgradeScreen.HideScreen(true);

        // Hide all the popup screens.
        m_settingsPopupScreen.HideScreen(true);
        m_achievementsPopupScreen.HideScreen(true);
        m_dynamicRobotPopupScreen.HideScreen(true);
        m_christmasPackPopupScreen.HideScreen(true);
        m_ShopPopupScreen.HideScreen(true);
        m_languagePopUp.HideScreen(true);
        m_redeemCodePopup.HideScreen(true);
        m_creditsPopUp.HideScreen(true);
        m_helpPopUp.HideScreen(true);
        m_leagueFightInfoPopupScreen.HideScreen(true);
        m_buffPopupScreen.HideScreen(true);
        m_inAppSuccessPopupScreen.HideScreen(true);
        m_exhibitionFightPopupScreen.HideScreen(true);
        m_eventFightPopupScreen.HideScreen(true);
		m_specialEventFightPopupScreen.HideScreen(true);
		m_restrictionFightPopupScreen.HideScreen(true);
        m_levelUpPopupScreen.HideScreen(true);
        m_rateusPopupScreen.HideScreen(true);
        m_eventRewardScreen.HideScreen(true);
        m_intermediatePopup.HideScreen(true);
        m_leagueChampionShipFeedback.HideScreen(true);
        m_fightModePopup.HideScreen(false);
        m_gameStopFeedback.HideScreen(false);
        // The map light also starts off, and ShowMenuScreen turns it on for the map.
        m_mapDirectionalLight.enabled = false;
        m_playerProfileScreen.HideScreen(true);
        m_singleDynamicRobotPopupScreen.HideScreen(true);
    }

    /// <summary>
    /// Static, so it uses the static user data bar and current screen. It adds the gold, then
    /// refreshes both so the new balance shows at once.
    /// </summary>
    public static void GrantGold(int goldToGrant)
    {
        UserData.Instance.BalanceCurrency.AddGold(goldToGrant);
        m_userDataScreen.UpdateScreen();

        // m_currentScreen is null until the first ShowMenuScreen, so only the data bar is
        // refreshed before that.
        if (m_currentScreen != null)
            m_currentScreen.UpdateScreen();
    }

    /// <summary>
    /// Adds the gems, sends two analytics events tagged as a watch-video source with the same
    /// amount, then refreshes the user data bar and current screen like GrantGold.
    /// </summary>
    public static void GrantGems(int gemsToGrant)
    {
        UserData.Instance.BalanceCurrency.AddGems(gemsToGrant);
        CustomAnalytics.PostCustomEvent_ST1_ST2_N_V("gem_earned_v2", "gems", "watch_video", gemsToGrant);
        GameAnalyticsSDK.GameAnalytics.NewResourceEvent(GameAnalyticsSDK.GA_Resource.GAResourceFlowType.GAResourceFlowTypeSource, "GEMS", gemsToGrant, "GEMS", "Watch Video");
        m_userDataScreen.UpdateScreen();

        if (m_currentScreen != null)
            m_currentScreen.UpdateScreen();
    }

    #endregion
}

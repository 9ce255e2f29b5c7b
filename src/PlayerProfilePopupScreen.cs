/*
 * Shows the player's profile popup: name, a star-count trophy figure, a profile picture and a grid
 * of every robot, with owned robots in full colour and the rest greyed out. Awake resolves child
 * objects and button delegates through GetAllHandler, and Start caches the full robot name list.
 * Each ShowScreen calls SetMyProfile, which switches both panels on and rebuilds their contents
 * through InitScreen. HideScreen switches the panels off again and restores the back button, and
 * the banner ad shown on opening is hidden on every exit path.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PlayerProfilePopupScreen : PopupBase, IMenuScreen
{
	//--------------------------------------------------
	// Private Member Variables
	//--------------------------------------------------
	private string m_BackScreenName = string.Empty;
	/// <summary>
	/// Loaded from Resources in GetAllHandler; CreateCard clones it once per robot card.
	/// </summary>
	private GameObject m_robotCardPrefab = null;
	/// <summary>
	/// Row prefab for the collection grid; AddCardsToScrollList fills up to seven robot image slots
	/// in each clone.
	/// </summary>
	private GameObject m_MyRobotCollectionItem = null;
    /// <summary>
    /// These two panels are toggled together: switched on by SetMyProfile and off by HideScreen.
    /// </summary>
    private GameObject m_GoPlayerProfile = null;
	private GameObject m_GoRobotCollection = null;

	private UIButton m_player;
	private UIButton m_playerImage_btn;
	private UIButton m_Close_btn;
	private UIButton m_trans_btn;
	private UIButton m_OpenRobotList_btn;
	private UIButton m_Back_btn;

	private SpriteText m_PlayerName;
	private SpriteText m_localRankTxt;
	private SpriteText m_globalRankTxt;
	private SpriteText m_localRank;
	private SpriteText m_globalRank;
	private SpriteText m_PVPTrophies_val;
	private SpriteText m_TotalFightsPlayed_val;
	private SpriteText m_Achievemnts_val;

	private UIScrollList m_Robots_Collection_ScrollList = null;
	private RobotDataFightInfo robotData = null;
	public GameObject m_SelectedRobot;
	public List<string> m_AllRobotsNames;
	private GameObject m_arrow;
	
	private bool m_fbLoginClicked;
	
	/// <summary>
	/// Copy of the trophies label colour taken in Start, with alpha forced to 1 so the stored value
	/// is fully opaque whatever alpha the label had at that moment.
	/// </summary>
	private Color m_trophiesColor;
	
	//--------------------------------------------------

	private GrayScale m_badge1;

	private GrayScale m_badge2;

	private GrayScale m_badge3;

	//--------------------------------------------------

	public string pBackScreenName
	{
		get { return m_BackScreenName; }
		set { m_BackScreenName = value; }
	}

	//--------------------------------------------------
	// Functions
	//--------------------------------------------------
	protected override void Awake()
	{
		base.Awake();
		GetAllHandler(); 
	}
	
	//--------------------------------------------------
	
	protected override void Start()
	{
		base.Start();
		// AddCardsToScrollList, reached from ShowScreen, reads this list, so Start has to have run
		// before the first ShowScreen.
		m_AllRobotsNames = RobotDataReader.Instance.AllRobotsNames;
		m_trophiesColor = m_PVPTrophies_val.Color;
		m_trophiesColor.a = 1;
	}
	
	//--------------------------------------------------
	
	protected override void Update()
	{
		base.Update();
	}
	
	//--------------------------------------------------
	
	public void GetAllHandler()
	{
		base.GetAllHandler();
		
		// The arrow is hidden on every ShowScreen and switched on only during the INTRODUCE_PVP
		// FTUE stage.
		m_arrow = transform.Find( "profile/arrow" ).gameObject;


		m_Close_btn = transform.Find("profile/bg/close_button").GetComponent<UIButton>();
		m_trans_btn = transform.Find( "profile/bg/trans" ).GetComponent<UIButton>();
		m_Back_btn = transform.Find("profile/bg/back_button").GetComponent<UIButton>();

		m_robotCardPrefab = Resources.Load("menu_prefabs/RobotFightCard") as GameObject;
		m_MyRobotCollectionItem = Resources.Load("menu_prefabs/MyRobotCollectionItem") as GameObject;
		m_GoPlayerProfile = transform.Find("profile/playerprofile").gameObject;
		m_GoRobotCollection = transform.Find("profile/robotcollection").gameObject;

		m_player = transform.Find("profile/playerprofile/player").GetComponent<UIButton>();
		m_playerImage_btn = transform.Find("profile/playerprofile/player/player_image").GetComponent<UIButton>();
		m_PVPTrophies_val = transform.Find("profile/playerprofile/player/trophies").GetComponent<SpriteText>();
		m_PlayerName = transform.Find("profile/playerprofile/player/player_name").GetComponent<SpriteText>();
		m_Robots_Collection_ScrollList = transform.Find("profile/robotcollection/robots_collection_scrollList").GetComponent<UIScrollList>();

		// The trans button and the close button share CloseButtonDelegate, so both close the popup
		// the same way.
		m_trans_btn.SetValueChangedDelegate(CloseButtonDelegate);
		m_Close_btn.SetValueChangedDelegate(CloseButtonDelegate);
		m_player.SetValueChangedDelegate(PlayerDelegate);
		m_Back_btn.SetValueChangedDelegate(BackDelegate);
	}

	//--------------------------------------------------

	public void ShowScreen(bool immidiate = false)
	{
		base.ShowScreen(immidiate);

		// Reset on every opening of the popup.
		m_fbLoginClicked = false;

		m_arrow.SetActive(false);
		
		// SetMyProfile switches the back button off; HideScreen turns it back on.
		SetMyProfile();

		//if FTUE stage is intorducePVP, show arrow :=)
		if(FTUE.Instance.CurrentStageFTUE == eFTUE_STAGE.INTRODUCE_PVP)
		{
			m_arrow.SetActive(true);
		}
		
		// The banner is shown only when non-incentive ads are not disabled, but HideScreen and
		// both button handlers hide it unconditionally.
		if(!Globals.IsNonIncentiveAdsDisabled)
			CustomHeyzap.ShowBannerAd();
	}

	//--------------------------------------------------

	public bool HideScreen(bool immidiate = false)
	{
		base.HideScreen(immidiate);

		// Restores the back button that SetMyProfile switched off.
		m_Back_btn.gameObject.SetActive (true);
		
		m_GoPlayerProfile.SetActive(false);
		m_GoRobotCollection.SetActive(false);

		// During the PVP introduction stage, the menu screen under the popup is asked to refresh
		// through UpdateScreen once the popup closes.
		if(FTUE.Instance.CurrentStageFTUE == eFTUE_STAGE.INTRODUCE_PVP)
		{
			if(MenuControllerObject.CurrentScreen != null)
				MenuControllerObject.CurrentScreen.UpdateScreen();
		}

		CustomHeyzap.HideBannerAd();
		return true;
	}
	
	//--------------------------------------------------

	public string BackScreenName()
	{
		base.BackScreenName();
		return string.Empty;
	}

	//--------------------------------------------------

	public override void UpdateScreen()
	{
		base.UpdateScreen();
	}

	//--------------------------------------------------

	void SetMyProfile()
	{		
		m_Back_btn.gameObject.SetActive (false);
		//display
		m_GoPlayerProfile.SetActive(true);
		m_GoRobotCollection.SetActive(true);
		
		//button
		m_player.controlIsEnabled = true;

		InitScreen();
	}
	
	//--------------------------------------------------

	void InitScreen()
	{
        

        //Player
		m_PlayerName.Text = CustomPlayerPref.GetString("PlayerDisplayName", string.Empty);
		m_PVPTrophies_val.Color = Color.white;
		// Shows the player's total star count from PlayerProgression after a fixed prefix
		// character; the colour is reset to opaque white before the text is written.
		m_PVPTrophies_val.Text = "‡" + PlayerProgression.Instance.PlayerTotalStarCount();

        // Runs as a coroutine because the picture may need a web download; the placeholder is
        // applied at once inside it.
        StartCoroutine(LoadPlayerProfilePic());
        
        //RobotCollection
        AddCardsToScrollList();
	}


	//--------------------------------------------------
	//--------------------------------------------------
	
	void CloseButtonDelegate(IUIObject obj) 
	{		
		if(UISFXHelper.uiSfxDict.Count>0)
			AudioManager.PlayClip( UISFXHelper.uiSfxDict["_UI_HOME_EXIT"], Globals.SFXVol, false, "amtag_SFX");
		// Closes through the menu controller rather than calling HideScreen directly.
		MenuControllerObject.HidePopupScreen();
		CustomHeyzap.HideBannerAd();
	}
	
	void ShowRobotList( IUIObject obj )
	{
		InitRobotScrollList();
	}

	void BackDelegate(IUIObject obj) 
	{
		// Returns to the popup named in pBackScreenName when a caller has set one; with an empty
		// name the popup stays open and only the banner is hidden.
		if(!string.IsNullOrEmpty(pBackScreenName))
		{
			MenuControllerObject.ShowPopupScreen(pBackScreenName);
		}

		CustomHeyzap.HideBannerAd();
	}

	void InitRobotScrollList()
	{
		// The selected robot gets the first card, followed by one card per owned robot in the
		// order OwnedRobotWithSorting returns.
		CreateCard(UserData.Instance.SelectedRobotName);

		List<RobotRatingStruct> robots = new List<RobotRatingStruct>();

		UserData.Instance.OwnedRobotWithSorting(out robots);
		
		for(int i = 0; i < robots.Count; i++)
		{
			CreateCard(robots[i].RobotName);
		}
	}
	
	void CreateCard(string robotName)
	{
		GameObject card = (GameObject)Instantiate( m_robotCardPrefab );
		UIButton btn = card.transform.Find( "robot_card/card_holder" ).GetComponent< UIButton >();
		btn.SetValueChangedDelegate( SelectRobotDelegate );
        // Fills the card's first child with the named robot's data for display.
        RobotDataFightInfo robotData = new RobotDataFightInfo(card.transform.GetChild(0), true);
		robotData.SetPlayerRobotData( new PlayerRobot(robotName ) );
	}
	
	void SelectRobotDelegate( IUIObject obj )
	{
		if(UISFXHelper.uiSfxDict.Count>0)
			AudioManager.PlayClip( UISFXHelper.uiSfxDict["_UI_MAP_MOVEMENT"], Globals.SFXVol, false, "amtag_SFX");
		
		// The robot name is read back from the tapped card's robotname label, so that label text
		// is what becomes the selected robot name.
		string name = obj.transform.Find("robotname").GetComponent<SpriteText>().Text;
		
		UserData.Instance.SelectedRobotName = name;
		
		robotData = new RobotDataFightInfo(m_SelectedRobot.transform, false);
	}
	
	void AddCardsToScrollList()
	{
		// Clearing first stops repeated ShowScreen calls from stacking duplicate rows.
		m_Robots_Collection_ScrollList.ClearList(true);
		int robotsperrow = 7;
		// Row count is integer division plus one row for any remainder: with 16 robots, 16 / 7
		// gives 2, the remainder 2 adds a third row, making 21 slots of which 16 hold robots.
		float totalrows = m_AllRobotsNames.Count / robotsperrow;
		float remainder = m_AllRobotsNames.Count % robotsperrow;
		int j = 0;
		GrayScale gScale = null;
		
		if(remainder != 0)
			totalrows++;

		for(int i=0; i< totalrows; i++)
		{
			GameObject robotCollectionItem = (GameObject) Instantiate(m_MyRobotCollectionItem);
			m_Robots_Collection_ScrollList.AddItem(robotCollectionItem);
			//add robot items.
			MyRobotCollectionItems itemScript = robotCollectionItem.GetComponent<MyRobotCollectionItems>();
			
			for(int k=0; k < robotsperrow; k++)
			{				
				// j walks the robot list across all rows; slots past the last robot are moved to
				// the HideGUI layer instead of being filled, as with the last five of the 21 slots
				// above.
				if( j < m_AllRobotsNames.Count)
				{
					gScale = itemScript.m_LstOfRobotImage[k].GetComponent<GrayScale>();

					// Unowned robots get a disabled button and render fully grey at half opacity;
					// owned robots have grayscale cleared.
					if(!CheckIfRobotOwned(m_AllRobotsNames[j]))
					{
						itemScript.m_LstOfRobotImage[k].GetComponent<UIButton>().controlIsEnabled = false;
						
						gScale.ChangeGrayScale(1.0f);
						gScale.ChangeOpacityScale(0.5f);
					}
					else
					{
						gScale.ChangeGrayScale(0f);
					}
     				
					// The slot texture is loaded by the robot's name from the
					// MyRobotsCollectionItems resource folder, so the texture asset has to carry
					// that exact name.
					itemScript.m_LstOfRobotImage[k].GetComponent<Renderer>().material.mainTexture =  Resources.Load("menu_prefabs/MyRobotsCollectionItems/"+m_AllRobotsNames[j]) as Texture;
					
					j++;
				}
				
				else 
				{
					itemScript.m_LstOfRobotImage[k].gameObject.layer = LayerMask.NameToLayer("HideGUI");

				}
			}
		}
		// Lays out the rows once, after every row has been added.
		m_Robots_Collection_ScrollList.PositionItems();
	}
	
	bool CheckIfRobotOwned(string a_RobotName)
	{
		return UserData.Instance.OwnedRobots.Contains(a_RobotName);
	}
	
	IEnumerator LoadPlayerProfilePic()
	{
        // The placeholder thumbnail goes on first, so it stays visible when no URL is stored or
        // the download fails.
        m_playerImage_btn.SetTexture(Resources.Load("player_thumb") as Texture2D);
        string url = CustomPlayerPref.GetString("PlayerProfilePicURL", string.Empty);
        
        if(!string.IsNullOrEmpty(url))
        {
            WWW www = new WWW(url);
            yield return www;
            // On a download error the message is only logged and the placeholder remains.
            if(string.IsNullOrEmpty(www.error))
			{
                m_playerImage_btn.GetComponent<Renderer>().material.mainTexture = www.texture;
                
			}
            else
                Debug.Log("LoadPlayerProfilePic "+www.error);
        }
	}

	void PlayerDelegate(IUIObject obj)
	{

	}
}

/// <summary>
/// The top bar: the player's gold and gems.
/// </summary>
public class UserDataScreen : MenuScreen
{
	private SpriteText m_goldText;
	private SpriteText m_gemsText;

	/// <summary>
	/// The texts are looked up once here, so UpdateScreen needs Awake to have run.
	/// </summary>
	protected override void Awake()
	{
		base.Awake();
		m_goldText = transform.Find("gold_text").GetComponent<SpriteText>();
		m_gemsText = transform.Find("gems_text").GetComponent<SpriteText>();
	}

	public override void ShowScreen(bool immidiate = false)
	{
		base.ShowScreen(immidiate);
		UpdateScreen();
	}

	/// <summary>
	/// Reads gold and gems from PlayerPrefs each time, so a later change shows only after another
	/// UpdateScreen or ShowScreen.
	/// </summary>
	public override void UpdateScreen()
	{
		m_goldText.Text = PlayerCurrency.Instance.Gold.ToString();
		m_gemsText.Text = PlayerCurrency.Instance.Gems.ToString();
	}
}

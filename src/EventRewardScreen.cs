using System.Collections.Generic;

/// <summary>
/// The event's milestone reward: shown from the result screen, it credits the reward that the last
/// win stored ("EventRewardType", "EventRewardValue") once, and clears it.
/// </summary>
public class EventRewardScreen : MenuPopupScreen
{
	/// <summary>The event's reward blocks by number (1 after five fights), filled from its data.</summary>
	public static Dictionary<int, EventRewardBlock> eventBlocksDict = new Dictionary<int, EventRewardBlock>();

	public static bool isComingFromResultScreen;

	public override void ShowScreen(bool immidiate = false)
	{
		base.ShowScreen(immidiate);
		SpriteText rewardText = transform.Find("reward").GetComponent<SpriteText>();
		rewardText.Text = string.Empty;
		if (!isComingFromResultScreen)
			return;
		isComingFromResultScreen = false;

		string rewardType = CustomPlayerPref.GetString("EventRewardType", string.Empty);
		string rewardValue = CustomPlayerPref.GetString("EventRewardValue", string.Empty);
		if (rewardType == string.Empty)
			return;
		CustomPlayerPref.SetString("EventRewardType", string.Empty);
		CustomPlayerPref.SetString("EventRewardValue", string.Empty);

		if (rewardType == "gems")
			UserData.Instance.BalanceCurrency.AddGems(int.Parse(rewardValue));
		else
			UserData.Instance.BalanceCurrency.AddGold(int.Parse(rewardValue));
		rewardText.Text = rewardValue + " " + rewardType;
		MenuControllerObject.UserDataScreenObject.UpdateScreen();
	}
}

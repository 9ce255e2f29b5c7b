using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The event the player is fighting through: its fights and milestone reward blocks from the data
/// file events/NAME ("fight winReward loseReward", "block number rewardType rewardValue"), and the
/// player's fight level in it, kept in PlayerPrefs.
/// </summary>
public class EventManager
{
	public static EventManager Instance { get; } = new EventManager();

	private string m_loadedEventFileName;
	private List<EventFightData> m_eventDataList;

	public string CurrentEventFileName
	{
		get { return CustomPlayerPref.GetString("CurrentEventFileName", "event_1"); }
	}

	/// <summary>The fight to play next, from 1.</summary>
	public int CurrentEventFightLevel
	{
		get { return PlayerPrefs.GetInt("EventFightLevel_" + CurrentEventFileName, 1); }
		set { PlayerPrefs.SetInt("EventFightLevel_" + CurrentEventFileName, value); }
	}

	/// <summary>Reading it loads the event's data, and its reward blocks into EventRewardScreen.eventBlocksDict.</summary>
	public List<EventFightData> CurrentEventDataList
	{
		get
		{
			if (m_loadedEventFileName != CurrentEventFileName)
			{
				m_loadedEventFileName = CurrentEventFileName;
				m_eventDataList = new List<EventFightData>();
				EventRewardScreen.eventBlocksDict.Clear();
				foreach (string[] row in DataFile.Rows("events/" + m_loadedEventFileName))
				{
					if (row[0] == "fight")
						m_eventDataList.Add(new EventFightData(int.Parse(row[1]), int.Parse(row[2])));
					else
						EventRewardScreen.eventBlocksDict[int.Parse(row[1])] = new EventRewardBlock(row[2], row[3]);
				}
			}
			return m_eventDataList;
		}
	}
}

using System.Collections.Generic;
using UnityEngine.Analytics;

/// <summary>
/// Sends the game's custom events to Unity Analytics, with their subtypes and value.
/// </summary>
public static class CustomAnalytics
{
	public static void PostCustomEvent_ST1_ST2_N_V(string eventName, string st1, string st2, int value)
	{
		Analytics.CustomEvent(eventName, new Dictionary<string, object> { { "ST1", st1 }, { "ST2", st2 }, { "V", value } });
	}

	public static void PostCustomEvent_ST1_ST2_ST3_N_V(string eventName, string st1, string st2, string st3, int value)
	{
		Analytics.CustomEvent(eventName, new Dictionary<string, object> { { "ST1", st1 }, { "ST2", st2 }, { "ST3", st3 }, { "V", value } });
	}
}

// Stand-in for the GameAnalytics service's SDK: it records the events it is sent.
using System.Collections.Generic;

namespace GameAnalyticsSDK
{
	public static class GameAnalytics
	{
		public static readonly List<string> Events = new List<string>();

		public static void NewResourceEvent(GA_Resource.GAResourceFlowType flowType, string currency, float amount, string itemType, string itemId)
		{
			Events.Add(string.Join(":", flowType, currency, amount, itemType, itemId));
		}
	}
}

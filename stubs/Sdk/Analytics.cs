// Stand-in for Unity Analytics: it records the custom events it is sent.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine.Analytics
{
	public static class Analytics
	{
		public static readonly List<string> Events = new List<string>();

		public static void CustomEvent(string customEventName, IDictionary<string, object> eventData)
		{
			Events.Add(customEventName + " " + string.Join(" ", eventData.Select(pair => pair.Key + "=" + pair.Value)));
		}
	}
}

// Stand-in for the push service's SDK: it keeps the tags it is sent.
using System.Collections.Generic;

public static class OneSignal
{
	public static readonly Dictionary<string, string> Tags = new Dictionary<string, string>();

	public static void SendTag(string key, string value)
	{
		Tags[key] = value;
	}
}

// Stand-in for the GameAnalytics SDK's resource types.
namespace GameAnalyticsSDK
{
	public class GA_Resource
	{
		public enum GAResourceFlowType
		{
			GAResourceFlowTypeSource,
			GAResourceFlowTypeSink
		}
	}
}

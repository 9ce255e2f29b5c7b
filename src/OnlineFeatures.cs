/// <summary>
/// Features switched on or off from online; these are the values used until a switch arrives.
/// </summary>
public class OnlineFeatures
{
	public bool IsAutoAdEnabledOnEvenNode = true;
	public bool IsAutoAdEnabledOnOddNode = true;
	public bool IsRateUsDisableAndroid = false;
}

/// <summary>
/// How the next fight's AI plays: its script file and the smart level points it gains or loses.
/// </summary>
public class AIParameters
{
	public string AIFile;
	public int SmartLevelUpPoints;
	public int SmartLevelDownPoints;
}

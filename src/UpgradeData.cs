/// <summary>
/// One upgrade stage of a stat: its price and the value it adds.
/// </summary>
public class UpgradeData
{
	public readonly Price Price;
	public readonly float Value;

	public UpgradeData(int gold, float value)
	{
		Price = new Price(gold);
		Value = value;
	}
}

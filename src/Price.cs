/// <summary>
/// What something costs.
/// </summary>
public class Price
{
	public readonly int Gold;

	public Price(int gold)
	{
		Gold = gold;
	}
}

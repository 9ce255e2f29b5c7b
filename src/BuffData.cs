/*
 * Holds one buff offer: its type, product ID, count, gem price and effect, with the effect stored
 * as a fraction rather than a percentage.
 */
using UnityEngine.Purchasing;

public struct BuffData
{
	public eBuffType BuffType;
	public string BuffProductID;
	public int BuffCount ;
	public int BuffPriceInGems;
	public float BuffEffectInPercentage;
	public BuffData(eBuffType buffType , string buffProductID, int buffCount, int buffPrice, float buffEffectInPercentage)
	{
		BuffType = buffType;
		BuffProductID = buffProductID;
		BuffCount = buffCount;
		BuffPriceInGems = buffPrice;
		// Converts the percentage to a fraction, so an input of 25 is stored as 0.25.
		BuffEffectInPercentage = buffEffectInPercentage / 100;
	}
}

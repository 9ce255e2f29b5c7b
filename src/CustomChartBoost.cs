/*
 * Declares two static purchase-tracking entry points, one for App Store receipt details and one
 * for Google Play data and signature; both bodies ignore their arguments.
 */
using UnityEngine;

public class CustomChartboost : TorriMexBehaviour
{
	public static void trackInAppAppleStorePurchaseEvent(string receipt,string productTitle, string productDescription,
		string productPrice, string productCurrency, string productIdentifier)
	{
       
	}

	public static void trackInAppGooglePlayPurchaseEvent(string title, string description, string price, string currency,
		string productID, string purchaseData, string purchaseSignature)
	{
	
	}
}

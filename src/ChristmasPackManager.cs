/*
 * Provides one lazily created shared instance that reports two things: whether local time falls
 * inside a fixed window, and whether the user owns both pack robots.
 */
using UnityEngine;
using System;
using System.Globalization;

public class ChristmasPackManager
{

	#region Singleton
	static ChristmasPackManager m_instance;

	ChristmasPackManager()
	{
        // Invariant culture reads these strings as month/day/year, and a failed parse leaves the
        // field at DateTime.MinValue.
        DateTime.TryParse("12/01/2015", CultureInfo.InvariantCulture, DateTimeStyles.None, out m_startTime);
		DateTime.TryParse("01/01/2016", CultureInfo.InvariantCulture, DateTimeStyles.None, out m_endTime);
	}

	public static ChristmasPackManager Instance
	{
		get
		{
			if (m_instance == null)
			{
				m_instance = new ChristmasPackManager();
			}
			
			return m_instance;
		}
	}
	#endregion

	private DateTime m_startTime;
	private DateTime m_endTime;
    public bool IsChristmasPackAvailable
	{
		get
		{
            bool available = false;
            // Both bounds are exclusive, and the check uses local time.
            if (DateTime.Now > m_startTime && DateTime.Now < m_endTime)
            {
                available = true;
            }

            return available;
		}
	}
    public string r1 = "christmasrobot";
    public string r2 = "stag";

    public bool IsChristmasPackBought
    {
		get
		{
            bool bought = false;
            // Returns true only when both identifiers are in the owned list.
            if (UserData.Instance.OwnedRobots.Contains(r1) && UserData.Instance.OwnedRobots.Contains(r2))
            {
                bought = true;
            }

            return bought;
        }
	}

    public string OfferPercentage = "75";
}

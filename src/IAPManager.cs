using UnityEngine.Purchasing;

/// <summary>
/// In-app purchases: starts the store once.
/// </summary>
public class IAPManager
{
	public static IAPManager Instance { get; } = new IAPManager();

	private bool m_isInitialized;

	public void Init()
	{
		if (m_isInitialized)
			return;
		m_isInitialized = true;
		Store.Initialize();
	}
}

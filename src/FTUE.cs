using UnityEngine;

/// <summary>
/// The tutorial (first-time user experience): the stage the player has reached.
/// </summary>
public class FTUE
{
	public static FTUE Instance { get; } = new FTUE();

	private eFTUE_STAGE m_stage = eFTUE_STAGE.COMPLETE;

	/// <summary>
	/// Loads the stage kept in PlayerPrefs. With none kept, there is no tutorial left to play.
	/// </summary>
	public void CheckVersionFTUE()
	{
		m_stage = (eFTUE_STAGE)PlayerPrefs.GetInt("FTUEStage", (int)eFTUE_STAGE.COMPLETE);
	}

	public eFTUE_STAGE CurrentStageFTUE
	{
		get { return m_stage; }
	}

	public bool IsFTUEComplete
	{
		get { return m_stage == eFTUE_STAGE.COMPLETE; }
	}
}

/// <summary>
/// A fight's result screen; its own content is not part of these scripts.
/// </summary>
public class LeagueFightResultScreen : FightResultScreen
{
}

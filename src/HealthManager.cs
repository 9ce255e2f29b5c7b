/// <summary>
/// A fighter's health.
/// </summary>
public class HealthManager
{
	public float Health;

	public HealthManager(float health)
	{
		Health = health;
	}

	public void ReduceHealth(float amount)
	{
		Health -= amount;
	}
}

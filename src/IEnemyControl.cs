/// <summary>
/// Turns an enemy's AI on and off, and sends it hunting or back to idle.
/// </summary>
public interface IEnemyControl
{
	void Activate();
	void Deactivate();
	void StartHunting();
	void StopHunting();
}

/// <summary>
/// A part that Health refreshes on the dying object.
/// </summary>
public interface IRefreshable
{
	void Refresh();
}

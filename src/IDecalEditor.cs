/// <summary>
/// Edited in steps: Begin and Apply, then Commit or Cancel.
/// </summary>
public interface IDecalEditor
{
	void Begin();
	void Apply();
	void Commit();
	void Cancel();
}

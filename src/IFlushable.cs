/// <summary>
/// A part that an ActionButton beside it flushes when the button is pressed.
/// </summary>
public interface IFlushable
{
	void Flush();
}

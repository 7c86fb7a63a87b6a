/// <summary>
/// A part that an ActionButton beside it tells when the button is pressed.
/// </summary>
public interface IButtonListener
{
	void OnButtonPressed();
}

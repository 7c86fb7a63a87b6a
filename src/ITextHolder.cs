/// <summary>
/// Holds a text.
/// </summary>
public interface ITextHolder
{
	string Text { get; set; }
}

// Stand-in for the game's hidden strings, not a decoder: cv(id) hands back the id's own digits, so a
// name the code hides stays hidden, and the host names clips and buttons with the same call.

/// <summary>
/// Looks up the code's hidden strings.
/// </summary>
internal static class StringLookup
{
	#region Public functions
	public static string cv(int id)
	{
		return id.ToString();
	}
	#endregion
}

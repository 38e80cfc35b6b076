public enum CharacterStatus
{
	/// <summary>
	/// Loack is the locked state, reported until a character is enabled.
	/// </summary>
	Enable, Loack
}

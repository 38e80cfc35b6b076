/// <summary>
/// Tests use button index n for Character(n+1), e.g. button 9 unlocks Character10.
/// </summary>
public enum CharacterName
{
	Character1, Character2, Character3, Character4, Character5, Character6,
	Character7, Character8, Character9, Character10, Character11, Character12
}

/// <summary>
/// What a character is doing now; nowWalk is true while it walks.
/// </summary>
[System.Serializable]
public class CharacterStatus
{
	public bool nowWalk;
}

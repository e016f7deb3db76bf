/// <summary>
/// How a character moves; Speed is in units a second.
/// </summary>
[System.Serializable]
public class CharacterSetting
{
	public float Speed;
}

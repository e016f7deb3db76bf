using UnityEngine;

/// <summary>
/// A customer's flags, which the player sets while serving them and reads to choose the task.
/// </summary>
public class NPCControl : MonoBehaviour {

	public enum StateBehaviour{
		AskBook,
		Crying,
		Sitting,
		Talking,
	}

	public StateBehaviour npcState;
	public bool isClearing;
	public bool clearable;
	public bool isPlaying;
	public bool clearAskInfo;
	public bool clearBuyBook;
	public bool clearCrying;
	public bool clearDelivery;
	public bool clearKidPlaying;
	public bool clearAskBook;
	public bool clearSitting;
	public bool clearTalking;
}

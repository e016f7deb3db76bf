using UnityEngine;

/// <summary>
/// A place where a customer stands, at a shelf or a play point.
/// </summary>
public class NpcStandPoint : MonoBehaviour {

	public GameObject npc;

	/// <summary>
	/// The customer standing here, or null.
	/// </summary>
	public GameObject GetNPC(){
		return npc;
	}
}

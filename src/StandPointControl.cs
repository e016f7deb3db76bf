using UnityEngine;

/// <summary>
/// A service point: standPlayerPoint is where the player stands to serve.
/// </summary>
public class StandPointControl : MonoBehaviour {

	public GameObject standPlayerPoint;
}

using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The state of a game in the shop: pause, time up, and the customers queuing at the information
/// desk, the counter and the delivery point.
/// </summary>
public class GameManager : MonoBehaviour {

	public bool isPause;
	public bool isTimeUp;
	public List<GameObject> queueAsking = new List<GameObject>();
	public List<GameObject> queueBuying = new List<GameObject>();
	public List<GameObject> queueDeliver = new List<GameObject>();
}

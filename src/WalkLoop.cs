using UnityEngine;

/// <summary>
/// Moves a character around the waypoints in a loop at a fixed speed and opens the door when
/// passing it.
/// </summary>
public class WalkLoop : MonoBehaviour {

	public Transform[] waypoint;
	public Transform door;
	public GameObject character ;

	private int pos = 0;

	private Vector3 doorRelative;
	private Vector3 relative ;
	private Quaternion rotation ;
	private bool isReverse = false;

	// Use this for initialization
	void Start () {
		character.GetComponent<Animation>()["WalkCycle"].wrapMode = WrapMode.Loop;
        character.GetComponent<Animation>()["WalkCycle"].speed = 1.6f ;
        character.GetComponent<Animation>().Play ("WalkCycle");
	}

	// Update is called once per frame
	void Update () {
		
		doorRelative = door.position - transform.position ;
		// Compute the vector from our pos to the waypoint.
		relative = waypoint[pos].position - transform.position;
	
		// Rotate the object toward the waypoint
		rotation = Quaternion.LookRotation(relative);
	
		// A squared distance of 0.1 is about 0.32 units from the door.
		if(doorRelative.sqrMagnitude < 0.1){
			OpenTheDoor();
		}
		
		// If we are less than 0.01 unit away from the waypoint, go to the next waypoint.
		if (relative.sqrMagnitude < 0.0001){
			pos++; 
				// Wraps to the first waypoint after the last one.
				pos = pos % waypoint.Length;
		}
	}
	
	public void LateUpdate(){
		Vector3 euler = transform.eulerAngles;
		// Only yaw is taken from the look rotation, so the character stays upright.
		euler.y = rotation.eulerAngles.y;
		transform.eulerAngles = euler;
		transform.position += relative.normalized * Time.deltaTime/3f;


	}
	
	public void OpenTheDoor(){
		GameObject door = GameObject.Find("Sensor");
		DoorSensor doorSensor = door.GetComponent("DoorSensor") as DoorSensor;
		doorSensor.GetHit();
	}
}

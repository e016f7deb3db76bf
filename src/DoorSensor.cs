using UnityEngine;

/// <summary>
/// The shop door's sensor; GetHit is called every frame while someone is near.
/// </summary>
public class DoorSensor : MonoBehaviour {

	public void GetHit(){
		Animation doorAnimation = GetComponent<Animation>();
		if(!doorAnimation.IsPlaying("Open")) doorAnimation.Play("Open");
	}
}

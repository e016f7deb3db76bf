using UnityEngine;
using System.Collections;

/// <summary>
/// Walks a character over frames at charSetting.Speed; one walk at a time.
/// </summary>
public class CharacterBehaviour : MonoBehaviour {

	public CharacterSetting charSetting = new CharacterSetting();
	public CharacterStatus charStatus = new CharacterStatus();

	private int walkNumber;

	/// <summary>
	/// Walks mover toward target's position, or toward point when toTarget is false, keeping its
	/// height, and puts it exactly on the destination's x and z on arrival.
	/// </summary>
	public IEnumerator CharacterMoveTo(GameObject target, GameObject mover, Vector3 point, bool toTarget){
		int walk = ++walkNumber;
		charStatus.nowWalk = true;
		while(walk == walkNumber){
			Vector3 destination = toTarget ? target.transform.position : point;
			Vector3 position = mover.transform.position;
			Vector3 relative = new Vector3(destination.x - position.x, 0f, destination.z - position.z);
			float step = charSetting.Speed * Time.deltaTime;
			if(relative.magnitude <= step){
				mover.transform.position = new Vector3(destination.x, position.y, destination.z);
				charStatus.nowWalk = false;
				yield break;
			}
			mover.transform.position = position + relative.normalized * step;
			yield return null;
		}
	}

	/// <summary>
	/// Stops the walk in progress; it ends without another step.
	/// </summary>
	public IEnumerator StopCharacterMoveTo(){
		walkNumber++;
		charStatus.nowWalk = false;
		yield break;
	}
}

/*
 * Attaches an equipment mesh to a character at Start, either by rebinding its skinned-mesh bones
 * to the target's bones of the same name or by parenting it to the target with a reset local
 * transform.
 */
using UnityEngine;

public class PlayerEquipment : MonoBehaviour {
	
	public string targetName;
	public bool  isTutorial;
	public bool isCopyBones = true;
	private GameObject target;
	
	// Use this for initialization
	void Start () {
		// In tutorial mode no lookup is done, so target must already hold the object passed to
		// SetTarget.
		if(!isTutorial) target = GameObject.Find(targetName);
		if(isCopyBones){
		SkinnedMeshRenderer targetMesh =  target.GetComponent ("SkinnedMeshRenderer") as SkinnedMeshRenderer;
		Transform[] targetBones = new Transform [ targetMesh.bones.Length ];
       	 	for (int i = 0; i < targetMesh.bones.Length; i++) {
            		targetBones[i] = targetMesh.bones[i];
		}
		
		SkinnedMeshRenderer myMesh =  gameObject.GetComponent ("SkinnedMeshRenderer") as SkinnedMeshRenderer;
		Transform[] newBones = new Transform [ myMesh.bones.Length ];
        	for (int i = 0; i < myMesh.bones.Length; i++) {
          		GameObject bone = myMesh.bones[i].gameObject;
			for (int j = 0; j < targetBones.Length; j++) {
				GameObject bg = targetBones[j].gameObject;
			    	// Bones are matched by name, and any bone with no match is left null in
			    	// newBones.
			    	if (bone.name == bg.name) {
				   	 newBones[i] = targetBones[j];
			    		break;
			    	}
	     		}
       	 	}
		    myMesh.bones = newBones;
		}else{
			transform.parent = target.transform;
			transform.localPosition = Vector3.zero;
			transform.localEulerAngles = Vector3.zero;
			transform.localScale = Vector3.one;
		}
	}
	
	public void SetTarget(GameObject _target){
		target = _target;
	}
	
}

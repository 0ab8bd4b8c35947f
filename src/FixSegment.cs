/*
 * While dynamic and hinged, points the segment's up axis at its connected body and places its
 * Bone_top child on that body; otherwise pins x to the start position, leaving y and z free.
 */
using UnityEngine;

public class FixSegment : MonoBehaviour {
	private Vector3 startPos;
	
	void Start(){
		
		startPos = transform.position;
		
	}
	
	void Update () {
		
		if(!rigidbody.isKinematic && transform.hingeJoint.connectedBody!=null){
			transform.up =  (transform.hingeJoint.connectedBody.transform.position-transform.position).normalized;
			transform.FindChild("Bone_top").transform.position=	transform.hingeJoint.connectedBody.transform.position;}
		else{
			
			Vector3 pos = transform.position;
			if(pos.x != startPos.x)
				transform.position = new Vector3(startPos.x,transform.position.y,transform.position.z);
			
		}
		
	}
}

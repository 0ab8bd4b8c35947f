/*
 * Editor-time rope builder run from OnDrawGizmos: ticking createRope clones firstChild into a
 * hinged chain, and ticking connectJoints reparents each Bone_bottom child onto its connected
 * body.
 */
using UnityEngine;

public class CreateRope : MonoBehaviour {
  
  public bool createRope;
  
	public bool connectJoints;

	public int numberOffSegments = 20;
    public GameObject firstChild;

	public Vector3 movement = new Vector3(0,-1,0);
	
	
	private GameObject segment;
	
	void Start(){
		
		
	}
	void OnDrawGizmos () {
		
		if(createRope){
			
			
			// The flag is cleared at once so the next gizmo redraw does not build again.
			createRope = false;
			Rigidbody rig = firstChild.rigidbody;
			for(int i =1;i<numberOffSegments;i++){
				
				// Each clone copies the previous link, offset by movement; with 20 segments and
				// (0,-1,0), 19 clones sit 1 to 19 units below firstChild.
				segment = Instantiate(rig.gameObject,rig.transform.position+movement,rig.transform.rotation) as GameObject;
				segment.transform.parent = 	firstChild.transform.parent;
				segment.hingeJoint.connectedBody = rig;
				segment.name = "Segment";
				segment.transform.localScale = rig.transform.localScale;
				rig = segment.rigidbody;
			}
		}
		
		if(connectJoints) { 
			Rigidbody rig = firstChild.rigidbody;
			connectJoints=false;
			while(rig.transform.hingeJoint.connectedBody!=null){
				
			Transform bone_bottom = 	rig.transform.FindChild("Bone_bottom");
				bone_bottom.transform.parent =  rig.hingeJoint.connectedBody.transform.GetComponent<Animator>().transform;
				bone_bottom.transform.localPosition = Vector3.zero;
				rig = rig.hingeJoint.connectedBody.rigidbody;
				
			}
		}
	}
}

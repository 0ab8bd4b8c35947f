/*
 * Controls the player on a rope: the public click flags are set from outside and consumed in
 * FixedUpdate. When not grabbing, left and right push the body diagonally down and mirror the
 * sprite, while up and down tween the rope's parent vertically and move the kinematic
 * selectedSegment one link along the hinge chain. Grab toggles a kinematic hold where
 * SetGrabOrPush allows it, and push releases it with double force.
 */
using UnityEngine;

public class PlayerControl : MonoBehaviour {

	public Transform parentOfMouse;
	public Animation animationObject;
	public AnimationClip idle;
	public AnimationClip push;
	public AudioClip audioSwing;
	public AudioClip audioPull;
	public float controlForce = 100;
	public float gravity =25;

	public bool clickedLeft;
	public bool clickedRight;
	public bool clickedUp;
	public bool clickedDown;
	
	public bool clickGrab;
	public bool clickPush;
	
	
	public  float movement = 0.4f;
	
	public float turnTime = 0.3f;
	
	public GameObject selectedSegment;
	public GameObject startSegment;
	public GameObject endSegment;
	
	
	public bool couldGrab;
	public bool couldPush;
	
	public bool isGrab;
	
	public bool hasCheese;
	public GameObject pickedCheese;
	
	
	// Use this for initialization
	void Start () {

        selectedSegment = startSegment;
	}
	
	void FixedUpdate () {
	
		if(!isGrab){
		
			if(clickedLeft){
			    
				
				
				parentOfMouse.transform.localScale = new Vector3(.02f,.02f,.02f);
				animationObject.Play (push.name,PlayMode.StopAll);
				// With controlForce 100 this adds (-100, -100, 0); the flag is cleared so each
				// press pushes once.
				rigidbody.AddForce (-Vector3.right*controlForce+Vector3.down*controlForce);
				clickedLeft=false;
                SoundManager.Get.PlaySound(audioSwing);
			}
			
			if(clickedRight){
				
				clickedRight=false;
				
				
				parentOfMouse.transform.localScale = new Vector3(-.02f,.02f,.02f);
				animationObject.Play (push.name,PlayMode.StopAll);
				rigidbody.AddForce (Vector3.right*controlForce+Vector3.down*controlForce);
                SoundManager.Get.PlaySound(audioSwing);
			}
			
			
			if(clickedUp){
				clickedUp = false;
				// Ignored at the top link or while a tween is still running, so presses cannot
				// stack moves.
				if(startSegment!= selectedSegment && !LeanTween.isTweening(transform.parent.gameObject)){
				
					selectedSegment.rigidbody.isKinematic = false;
					
					// E.g. a parent at y 2.0 with movement 0.4 is tweened to 2.4 over turnTime
					// seconds.
					LeanTween.moveY(transform.parent.gameObject, transform.parent.position.y+ movement,turnTime);
					bool found = false;
					
					foreach (HingeJoint joint in transform.parent.GetComponentsInChildren<HingeJoint>()) {
						
						// Picks the first segment whose hinge connects to the current one; if none
						// matches, the selection stays put.
						if(joint.connectedBody!=null && joint.connectedBody == selectedSegment.rigidbody && !found){
							selectedSegment = joint.gameObject;
							found=true;}
					}
					selectedSegment.rigidbody.isKinematic = true;
                    SoundManager.Get.PlaySound(audioPull);
				}}
			
			if(clickedDown){
				clickedDown = false;
				if(endSegment!= selectedSegment && !LeanTween.isTweening(transform.parent.gameObject)){
				
					selectedSegment.rigidbody.isKinematic = false;
					
					LeanTween.moveY(transform.parent.gameObject, transform.parent.position.y- movement,turnTime);
					// Down follows the selected segment's own hinge to the body it connects to.
					selectedSegment = 	selectedSegment.hingeJoint.connectedBody.gameObject;		
					selectedSegment.rigidbody.isKinematic = true;

                    SoundManager.Get.PlaySound(audioPull);

				}}
			
			}
		else{
			// Presses made while hanging are dropped, not kept for the release.
			clickedLeft = clickedRight = clickedUp = clickedDown = false;
		}
		if(clickGrab){
			clickGrab = false;
			if(couldGrab){
				// Grabbing and letting go both need couldGrab, toggling kinematic and isGrab
				// together.
				rigidbody.isKinematic = !rigidbody.isKinematic;
				isGrab = !isGrab;
			}
		}
		
		if(clickPush && isGrab){
			clickPush = false;
			rigidbody.AddForce(Vector3.right*controlForce*2+Vector3.down*controlForce*2);
			rigidbody.isKinematic = false;
			isGrab = false;
		}
		
	// Applied every step; it has no effect while the body is kinematic.
	rigidbody.AddForce(Vector3.down*gravity);
	// Returns to idle once the push clip has finished.
	if(!animationObject.isPlaying){
			animationObject.Play(idle.name);
		}
		
	}
	
	
	public void PickedCheese(){
        PlayerPrefs.SetInt("level", PlayerPrefs.GetInt("level") + 1);
        Application.LoadLevel("Win");
	}
}

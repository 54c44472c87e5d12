using UnityEngine;

public class JunkModeController : MonoBehaviour {

	public GameObject PlayerCar;
	public GameObject JunkLink;
	private LevelController levelController;
	private AeroGuardianceSystem ags;

	private void Awake(){
		levelController =GetComponent<LevelController>();
		if(PlayerPrefs.GetInt("StartAsJunkmode") != 1){
			Destroy(this);
			return;
		}
		
		ags = PlayerCar.GetComponent<AeroGuardianceSystem>();
		
		// ATTENTION!!!! IF A JUNK GOES OFF THE HINGE JOINT MUST BE DESTROYED, SO RESPAWN STILL IS POSSIBLE!
		// SET Link Break Force depends on trackIdtyp, must resist bigger forces 
		float breakFrc =0;
		if(LevelProps.Stats[levelController.TrackID -1].trackTyp == LevelInfo.TrackTyp.Jump){
			breakFrc=7500;
			JunkLink.hingeJoint.breakTorque = breakFrc;
			JunkLink.hingeJoint.breakForce = breakFrc;
		} else if(LevelProps.Stats[levelController.TrackID -1].trackTyp == LevelInfo.TrackTyp.Cycle) {
			breakFrc=5500;
			JunkLink.hingeJoint.breakTorque = breakFrc;
			JunkLink.hingeJoint.breakForce = breakFrc;
		} else {
			breakFrc=2500;
			JunkLink.hingeJoint.breakTorque = breakFrc;
			JunkLink.hingeJoint.breakForce = breakFrc;
		}
	}
	
	private void Update(){
		bool noWheelOnGround = (!ags.wFL.onGroundDown && !ags.wFR.onGroundDown && !ags.wRL.onGroundDown && !ags.wRR.onGroundDown);
		var hasElapsedStartDelay = Time.time - levelController.timeActivated > levelController.StartDelay;
		
		// CHECks for playerDisqualification
		// If no wheel is on ground check velocity, if small enough, the car is on the roof an the player must flip back manualy
		// Check if link is broken, if broken disqualifiy anyway, because playercar is removed from scene
		if(hasElapsedStartDelay){
			if(noWheelOnGround){
				if(PlayerCar.rigidbody.velocity.magnitude < 1){
					levelController.FailedByOverturn = true;
				}
			}
			
			if (JunkLink.hingeJoint == null) {
				levelController.FailedByLoseJunk = true;
			}
		}
	}
}

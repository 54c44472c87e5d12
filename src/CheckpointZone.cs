/*
 * Adds one to the Player's LevelController checkpointCount the first time any collider leaves this
 * zone. Start returns to SelectMenu when no Player object exists; otherwise it caches the
 * controller and makes the collider a trigger.
 */
using UnityEngine;

[RequireComponent(typeof(Collider))]
public class CheckpointZone : MonoBehaviour {

	[HideInInspector] public bool passed = false;
	private LevelController levelController;
	
	void Start(){
		// LEVELINFO DEPENDS OF STARTING THE SEQUENCE OVER THE PLAYER STARTMENU
		if(!GameObject.Find("Player")){
			Application.LoadLevel("SelectMenu");
		} else {
			levelController = GameObject.Find("Player").GetComponent<LevelController>();
			this.gameObject.collider.isTrigger = true;
		}
	}
	
	void OnTriggerExit(Collider collInfo){
		if(passed) return;
		levelController.checkpointCount++;
		passed = true;
	}
}

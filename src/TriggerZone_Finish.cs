using UnityEngine;

[RequireComponent(typeof(Collider))]
public class TriggerZone_Finish : MonoBehaviour {

	[HideInInspector] public bool isFinised = false;
	
	void Start(){
		this.gameObject.collider.isTrigger = true;
	}
	
	void OnTriggerEnter(Collider collInfo){
		isFinised = true;
	}
}

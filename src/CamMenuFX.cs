/*
 * Moves this object from the From pose to the To pose, and animates the move only when the
 * "comes_from" preference is 1; otherwise it snaps straight to To. Start creates that key as 0
 * when absent. Delay waits StartDelay seconds and then runs Travel, which eases position and
 * rotation over TravelTime.
 */
using UnityEngine;
using System.Collections;

public class CamMenuFX : MonoBehaviour {
	
	public Transform From;
	public Transform To;
	public float StartDelay = 1.0f;
	public float 	TravelTime = 1.0f;
	public float		PowerUp = 1.0f;
	public bool			InvertPowerDir = false;
	
	private Transform	Element;
	private int comesFromSelection;
	private float mod;

	void Start () {
		
		if (!PlayerPrefs.HasKey("comes_from")){
			PlayerPrefs.SetInt("comes_from", 0);
		}
		
		comesFromSelection = PlayerPrefs.GetInt("comes_from");
		
		Element = transform;
		Element.localPosition = From.localPosition;
		Element.localRotation = From.localRotation;
		
		if (comesFromSelection == 1){
			StartCoroutine(Delay());
		}
		else{
			Element.localPosition = To.localPosition;
			Element.localRotation = To.localRotation;
		}
	}
	
    public IEnumerator Delay() {
        if (StartDelay > 0.0f) {
            yield return new WaitForSeconds(StartDelay);
        }

        StartCoroutine(Travel(Element, To.localPosition, To.localRotation, TravelTime));
    }
	
	public IEnumerator Travel(Transform transform, Vector3 position, Quaternion rotation, float timeToMove) {

		Vector3 currentPos = transform.localPosition;
		Quaternion currentRot = transform.localRotation;
		float t = 0;
		
		// Each frame t grows by the frame's share of timeToMove, and the last step may pass 1,
		// which the clamping Lerp calls absorb. PowerUp bends the curve: with 2 in the default
		// direction, mod = (√t)² = t, a linear move.
		while (t < 1) {
			t += Time.deltaTime / timeToMove;
			
			if(InvertPowerDir){
				mod = Mathf.Pow(t, PowerUp);
			}
			else{
				mod = Mathf.Pow(Mathf.Sqrt(t), PowerUp);
			}
			
			transform.localPosition = Vector3.Lerp(currentPos, position, mod);
			transform.localRotation = Quaternion.Lerp(currentRot, rotation, mod);
			
			yield return new WaitForEndOfFrame();
		}
	}
}

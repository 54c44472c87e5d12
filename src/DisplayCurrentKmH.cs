/*
 * Each GUI pass shows the car's absolute drivetrain speed, scaled to km/h or mph and rounded, and
 * tints the text from white toward red as rpm rises.
 */
using UnityEngine;

public class DisplayCurrentKmH : MonoBehaviour {

	public GameObject CarObject;
	public enum Unit {Kmh, Mph}
	public Unit MphOrKmh;
	
	private float factor;
	private float digitalSpeedVelo;
	private float absVelo;
	private Drivetrain drivetrain;

	void Start(){
		drivetrain = CarObject.GetComponent<Drivetrain>();
		if(MphOrKmh == Unit.Kmh){
			factor = 3.600f;
		}else{
			factor = 2.237f;
		}
	}

	void OnGUI(){
		absVelo = Mathf.Abs((float)drivetrain.velo);
		digitalSpeedVelo = absVelo * factor;
		guiText.text = "" + Mathf.Round(digitalSpeedVelo);
		Color startColor = new Color(1.0f, 1.0f, 1.0f, 0.8f);
		Color highColor = new Color(1.0f,0.0f, 0.245f, 0.8f);
		float range = drivetrain.maxRPM - drivetrain.minRPM;
		// An rpm of 4000 between minRPM 1000 and maxRPM 7000 gives 0.5, halfway between the
		// colours; Color.Lerp clamps values outside 0..1.
		float revFraction = (drivetrain.rpm - drivetrain.minRPM) / range;
		guiText.material.color = Color.Lerp(startColor,highColor,revFraction);
	}
}

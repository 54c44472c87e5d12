using UnityEngine;

public class AeroGuardianceSystem : MonoBehaviour {

	public Wheel wFL;
	public Wheel wFR;
	public Wheel wRL;
	public Wheel wRR;
}

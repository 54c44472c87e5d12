/*
 * Chases the player car with a camera placed behind and above a target, using one of several
 * CamSettings presets picked by the index c. Start caches the transform and the car's Drivetrain
 * and may choose the starting preset from PlayerPrefs. Each LateUpdate first lets a touch on
 * switchButton or the C key step to the next preset, then sets the field of view from car speed
 * and eases yaw and height toward the target.
 */
using UnityEngine;

public class CameraController : MonoBehaviour {
	
	public Transform PlayerCar;
	public bool Switchable;
	public GUITexture switchButton;
	/// <summary>
	/// Index of the active preset in camSettings; the modulo in LateUpdate keeps it within
	/// 0..Length-1 when cycling.
	/// </summary>
	private int c;
	public CamSettings[] camSettings;

	[HideInInspector] public float x;
	[HideInInspector] public float y;
	private float currentYawRotationAngle;
	private float wantedYawRotationAngle;
	private float currentHeight;
	private float wantedHeight;
	private float deltaPitchAngle;
	private Vector3 deltaMovement;
	private Vector3 oldVelocity;
	private Vector3 deltaVelocity;
	private Vector3 velocity;
	private Vector3 accel;
	private float centrifugalAccel;
	[HideInInspector] public Transform myTransform;
	[HideInInspector] public Transform myStaticTransform;
	private Quaternion rotation;
	
	private Drivetrain drivetrain;
	
	[System.Serializable]
	public class CamSettings
	{
		public Transform target;
		public float yawAngle;

		public float distance = 5.0f;
		public float height = 3.0f;
		public float pitchAngle = -2.5f;
		public float rotationDamping = 2.05f;
		public float heightDamping = 8.0f;
		public float baseCamFov = 60f;
		public float maxCamFov = 70f;
		public float camChangeSpeed = 5f;
	}
	
	void Start(){
		myTransform = transform;
		myStaticTransform = transform;
		camera.fov = camSettings[c].baseCamFov;
		drivetrain = PlayerCar.GetComponent<Drivetrain>();
		if(!Switchable){ switchButton.enabled = false;}
		// A nonzero StartAsJunkmode selects preset index 2, so camSettings needs at least three
		// entries in that case; a missing key keeps preset 0.
		if(PlayerPrefs.HasKey("StartAsJunkmode")){
			if(PlayerPrefs.GetInt("StartAsJunkmode") != 0){
				c = 2;
			} else {
				c = 0;
			}
			
		}
		Debug.Log("CamMode:" + (c+1) +"/" + camSettings.Length);
	}
	
	void LateUpdate () {
		if(Switchable){
			for(int i = 0; i < Input.touchCount; i++){
				Touch touch = Input.GetTouch(i);
				if(touch.phase == TouchPhase.Began){
					if(switchButton != null && switchButton.texture != null){
						if (switchButton.HitTest(touch.position)){
							c = (c + 1) % camSettings.Length;
							if (c<0) { c += camSettings.Length; }
						}
					}
				}
			}
			
			if(Input.GetKeyUp(KeyCode.C)){
				c = (c + 1) % camSettings.Length;
				if (c<0) { c += camSettings.Length; }
				Debug.Log("CamMode:" + (c+1) +"/" + camSettings.Length);
			}
		}
		
		if(camSettings.Length > 0){
			float speed = drivetrain.velo / 2;
			// Field of view is recomputed from baseCamFov every frame, not accumulated: with base
			// 60, max 70, camChangeSpeed 5 and velo 2 the step is 5, so fov is 65; at velo 10 the
			// step of 25 is capped at 70.
			camera.fov = Mathf.MoveTowards(camSettings[c].baseCamFov, camSettings[c].maxCamFov, (camSettings[c].camChangeSpeed * speed));
			wantedYawRotationAngle = camSettings[c].target.eulerAngles.y + camSettings[c].yawAngle;
			currentYawRotationAngle = myTransform.eulerAngles.y;
	
			wantedHeight = camSettings[c].target.position.y + camSettings[c].height;
			currentHeight = myTransform.position.y;


			// LerpAngle takes the short way round, so a yaw of 350 easing toward 10 passes through
			// 0 instead of sweeping back through 180.
			currentYawRotationAngle = Mathf.LerpAngle (currentYawRotationAngle, wantedYawRotationAngle, camSettings[c].rotationDamping * Time.deltaTime);
			currentHeight = Mathf.Lerp (currentHeight, wantedHeight, camSettings[c].heightDamping * Time.deltaTime);

			rotation = Quaternion.Euler (0, currentYawRotationAngle, 0);
			myTransform.position = camSettings[c].target.position;
			myTransform.position -= rotation * Vector3.forward * camSettings[c].distance;
			myTransform.position = new Vector3 (myTransform.position.x, currentHeight, myTransform.position.z);
			// The look point sits height plus pitchAngle above the target, so the defaults 3 and
			// -2.5 aim 0.5 above it and tilt the view down.
			myTransform.LookAt (new Vector3 (camSettings[c].target.position.x, camSettings[c].target.position.y + camSettings[c].height + camSettings[c].pitchAngle, camSettings[c].target.position.z));
		}
	}

}

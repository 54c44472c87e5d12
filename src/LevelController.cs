using UnityEngine;

public class LevelController : MonoBehaviour
{
	/// <summary>
	/// These values are inspector-changeable control variables.
	/// </summary>
	public int MinLevelDepth = -10;
	[HideInInspector]
	public int StartDelay = 4;
	public float waitDialogTime = 1f;

	//General Variables
	[HideInInspector]
	public bool saveStatistic;
	[HideInInspector]
	public int lap = -1;
	[HideInInspector]
	public float timeActivated;
	private float timeLeft;
	private int timeLeftRounded;
	private float timeLeftMinutes;
	private float timeLeftSeconds;
	private float timeLeftMilliseconds;
	private float timeGold;
	private float timeSilver;
	private float timeBronze;
	[HideInInspector]
	public float successTime;
	private int conesBronze;
	private int conesSilver;
	private int conesGold;
	[HideInInspector]
	public bool failed;
	[HideInInspector]
	public bool success;
	private bool pause;
	private bool callDialog;
	private bool reasonIsOut; //use this to avoid dialog text override
	[HideInInspector]
	public int gradeValue;
	public int TrackID;
	private bool alreadedSaved;
	private bool waitBeforeDialog;
	private bool calculateGrade;
	private bool loadHD;

	//GUI objects
	public GameObject PlayerCar; //We need this object to know when the player is out of level (for example by falling)
	public GameObject FinishZone; //The finish zone
	public Circuit circuit;
	public CounterDecals counterDecals;
	public GUIText TimeField;
	public GUIText ConeCountField;
	public TouchButton CallPauseDialog;
	public TouchButton CallRestart;
	public PauseMenu pauseMenu;
	public FailedMenu failedMenu;
	public SuccessMenu successMenu;
	public GameObject[] HideOnDialog; //Hide when dialog is called
	public GameObject[] JunkmodeObjectGroup; //A collection from several objects / used in junk-mode
	public GameObject OverrunGroup; //Parent object
	public GameObject[] OverrunOutput; //There are two objects, first one is '/' and second is overrun-max

	//GameObjects components
	private Drivetrain drivetrain;
	private CarDynamics carDynamics;
	private MobileCarController mobileCarController;
	private AxisCarController axisCarController;
	private Arcader arcader;
	private TriggerZone_Finish triggerZoneFinish;

	/// <summary>
	/// Used as alternative finish trigger for oneway levels,
	/// If all three checkpoints are activated, then the level is successful.
	/// </summary>
	private CheckpointZone triggerZoneCheckpointFinish;
	/// <summary>
	/// OneWayMode zones.
	/// </summary>
	private CheckpointZone triggerZoneCheckpointA;
	private CheckpointZone triggerZoneCheckpointB;

	//These values are used mode-determination 
	[HideInInspector]
	public int ConesHitted;
	[HideInInspector]
	public int Overrun;
	[HideInInspector]
	public int OverrunTotal;
	[HideInInspector]
	public bool StartAsJunkmode;
	[HideInInspector]
	public bool StartAsInversemode;

	[HideInInspector]
	public bool OverrideOneWayMode;
	[HideInInspector]
	public int checkpointCount;

	[HideInInspector]
	public bool FailedByOverturn;
	[HideInInspector]
	public bool FailedByLoseJunk;

    void Start() 
	{
		//Set gameSpeed always like realtime
		Time.timeScale = 1f;
		//Set sound volume always to max
		AudioListener.volume = 1f;
		
		if(LevelProps.IsHD)
		{
			loadHD = true;
		}
		else{
			loadHD = false;
		}
		
		//components
		drivetrain = PlayerCar.GetComponent<Drivetrain>();
		drivetrain.automatic = false; //disable auto gear based on throttle input
		
		//set values on each level loads again (prevents bugs while using retry-function)
		ConesHitted = 0;
		checkpointCount = 0;
		
		counterDecals.texOne.enabled = false;
		counterDecals.texTwo.enabled = false;
		counterDecals.texThree.enabled = false;
		counterDecals.texGo.enabled = false;
		
		successMenu.BasicStarActive1.enabled = false;
		successMenu.BasicStarActive2.enabled = false;
		successMenu.BasicStarActive3.enabled = false;
		successMenu.JunkStarActive1.enabled = false;
		successMenu.JunkStarActive2.enabled = false;
		successMenu.JunkStarActive3.enabled = false;
		successMenu.InverseStarActive1.enabled = false;
		successMenu.InverseStarActive2.enabled = false;
		successMenu.InverseStarActive3.enabled = false;
		successMenu.StarInActive1.enabled = false;
		successMenu.StarInActive2.enabled = false;
		successMenu.StarInActive3.enabled = false;

		successMenu.AutorBeaten.enabled = false;
		successMenu.AutorOverlay.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		successMenu.AutorOverlay.enabled = false;
		
		alreadedSaved = false;
		waitBeforeDialog = false;
		FailedByOverturn = false;
		FailedByLoseJunk = false;

		//-------------------check for OneWayModeLevel
		OverrideOneWayMode = LevelProps.Stats[TrackID-1].trackTyp == LevelInfo.TrackTyp.Cycle;
		
		if(OverrideOneWayMode && (circuit.checkpointFinish != null && circuit.checkpointA != null && circuit.checkpointB != null))
		{
			triggerZoneCheckpointFinish = circuit.checkpointFinish.GetComponent<CheckpointZone>();
			triggerZoneCheckpointA = circuit.checkpointA.GetComponent<CheckpointZone>();	
			triggerZoneCheckpointB = circuit.checkpointB.GetComponent<CheckpointZone>();	
			
			if(LevelProps.Stats[TrackID-1].Rounds <= 1)
			{
				circuit.Laps = 2; //must be one arround
			}
			else{
				circuit.Laps = LevelProps.Stats[TrackID-1].Rounds;	
			}
			
			triggerZoneCheckpointA.gameObject.active = false;
			triggerZoneCheckpointB.gameObject.active = false;
		}
		else{
			OverrideOneWayMode = false;
			
			//GUIText
			circuit.LapCountText.enabled = false;
			circuit.LapCountField.enabled = false;
			
			//Finish zone
			if(FinishZone != null){
				triggerZoneFinish = FinishZone.GetComponent<TriggerZone_Finish>();	
			}else{
				Debug.LogError("Could not find any Trigger!");	
				
				if(loadHD)
				{
					Application.LoadLevel("MainMenu_HD");
				}else{
					Application.LoadLevel("MainMenu");
				}
			}
		}
		
		//Junk- and InverseMode
		if(PlayerPrefs.GetInt("StartAsJunkmode") != 0)
		{
			StartAsJunkmode = true;
		}else{
			StartAsJunkmode = false;
		}
			                  
		if(PlayerPrefs.GetInt("StartAsInversemode") != 0)
		{
			StartAsInversemode = true;
		}else{
			StartAsInversemode = false;
		}

		//Fetch times from levelController
		// basic mode
		if(StartAsJunkmode == false && StartAsInversemode == false)
		{
			timeBronze = LevelProps.Stats[TrackID-1].TimeBasicBronze;
			timeSilver = LevelProps.Stats[TrackID-1].TimeBasicSilver;
			timeGold = LevelProps.Stats[TrackID-1].TimeBasicGold;
		}

		// junkmode
		if(StartAsJunkmode == true && StartAsInversemode == false)
		{
			timeBronze = LevelProps.Stats[TrackID-1].TimeJunkBronze;
			timeSilver = LevelProps.Stats[TrackID-1].TimeJunkSilver;
			timeGold = LevelProps.Stats[TrackID-1].TimeJunkGold;
		}

		// overrun mode
		if(StartAsInversemode == true)
		{
			timeBronze = LevelProps.Stats[TrackID-1].TimeOverrunBronze;
			timeSilver = LevelProps.Stats[TrackID-1].TimeOverrunSilver;
			timeGold = LevelProps.Stats[TrackID-1].TimeOverrunGold;
		}

		if(timeBronze > 0 && timeSilver > 0 && timeGold > 0)
		{
			System.TimeSpan tSpan = System.TimeSpan.FromSeconds(timeBronze);
			TimeField.text = string.Format(@"{0:00}:{1:00}:{2:000}", tSpan.Minutes, tSpan.Seconds, tSpan.Milliseconds);
		}else{
			Debug.LogError("Invalid track time deteced: ID_"+(TrackID-1)+" [BronzeTime: "+timeBronze+"sec] [SilverTime: "+timeSilver+"sec] [GoldTime: "+timeGold+"sec]");
			
			if(loadHD)
			{
				Application.LoadLevel("MainMenu_HD");
			}else{
				Application.LoadLevel("MainMenu");
			}
		}


		//Fetch cone-amount from levelController
		conesBronze = LevelProps.Stats[TrackID-1].ConesBronze;
		conesSilver = LevelProps.Stats[TrackID-1].ConesSilver;
		conesGold = LevelProps.Stats[TrackID-1].ConesGold;
			
		ManageStartMode(StartAsJunkmode, StartAsInversemode); 
		
		HidePauseDialog(true);
		HideFailedDialog(true);
		HideSuccessDialog(true);
		timeActivated = Time.time;
		
		CallRestart.texture.enabled = false;
		StartCoroutine(Countdown());
	}

    private System.Collections.IEnumerator Countdown()
    {
		//First delay at start
		yield return new WaitForSeconds(1f);
		
		//Start Countdown
		counterDecals.texThree.enabled = true;
		yield return new WaitForSeconds(1f);
		counterDecals.texThree.enabled = false;
		
		counterDecals.texTwo.enabled = true;
		yield return new WaitForSeconds(1f);
		counterDecals.texTwo.enabled = false;
		
		counterDecals.texOne.enabled = true;
		yield return new WaitForSeconds(1f);
		counterDecals.texOne.enabled = false;
		
		counterDecals.texGo.enabled = true;
		//Second delay at start
		yield return new WaitForSeconds(1f);
		counterDecals.texGo.enabled = false;
		
		Destroy(counterDecals.texOne.gameObject);
		Destroy(counterDecals.texTwo.gameObject);
		Destroy(counterDecals.texThree.gameObject);
		Destroy(counterDecals.texGo.gameObject);
		
		CallRestart.texture.enabled = true;
    }

	void Update() 
	{
		//Gear will be shifted automatically after StartDelay, time should be ran out until you can control car
		drivetrain.automatic = Time.time - timeActivated > StartDelay;
		
		int touchCount = Input.touchCount;
		for (int i=0; i<touchCount; i++) {
			Touch touch = Input.GetTouch (i);
			
			if (!callDialog) {
				if (touch.phase == TouchPhase.Ended)
				{
					if(CallPauseDialog != null && CallPauseDialog.texture != null && CallPauseDialog.texture.HitTest(touch.position) && CallPauseDialog.texture.enabled)
					{
						pause = true;
						callDialog = true;
					}//end touch on CallPauseDialog
					
					if(!callDialog && CallRestart != null && CallRestart.texture != null && CallRestart.texture.HitTest(touch.position) && CallRestart.texture.enabled)
					{
						Application.LoadLevel(Application.loadedLevelName);
					}//end touch on CallRestart
				}//end ended
			}//end callDialog == false
		}//end touchcount
		
		if(Time.time - timeActivated > StartDelay && success == false && failed == false)
		{
			//user countdown
			float newTime = Time.time - timeActivated - StartDelay;
			timeLeft = Mathf.Max(0, timeBronze - newTime);
			
			//convert to Time value
			timeLeftRounded = Mathf.FloorToInt(timeLeft);
			timeLeftSeconds = timeLeftRounded % 60;
			timeLeftMinutes = timeLeftRounded / 60;
			timeLeftMilliseconds = (timeLeft-Mathf.FloorToInt(timeLeft))*1000;
			//set time text with a formatting
			TimeField.text = string.Format(@"{0:00}:{1:00}:{2:000}", timeLeftMinutes, timeLeftSeconds, timeLeftMilliseconds);
			
			//color indicatior
			if(timeLeft <= 0){
				TimeField.material.color = new Color(1f, 0f, 0.245f, 0.5f);
			}
			else if(timeLeft <= 5){
				TimeField.material.color = new Color(1f, 0f, 0.245f, 0.5f + Mathf.PingPong(Time.time*4, 0.5f)); //more ping pong
			}
			else if(newTime >= timeSilver){
				TimeField.material.color = new Color(0.995f, 0.42f, 0.205f, 0.5f + Mathf.PingPong(Time.time*2, 0.5f)); //less ping pong
			}
			else if(newTime >= timeGold){
				TimeField.material.color = new Color(0.98f, 0.92f, 0.385f, 0.5f + Mathf.PingPong(Time.time, 0.5f));
			}
			
			//mode-determination
			if(OverrideOneWayMode == false)
			{
				//player failed if player has hit too many cones or time is up or car has fallen down below MinLevelDepth or car has turned over
				if (ConesHitted > (conesBronze-1) || 
					(timeLeft <= 0 && !triggerZoneFinish.isFinised) || 
					PlayerCar.transform.localPosition.y <= MinLevelDepth || 
					FailedByOverturn == true || 
					FailedByLoseJunk == true)
				{
					if(success == false && failed == false)
					{
						failed = true;
						callDialog = true;
						
						drivetrain.carController.enabled = false;
						drivetrain.throttle = 0;
						PlayerCar.rigidbody.drag =5;
					}
				} //end failed
				
				//player success if player is be in a certain time and is within the finish zone
				if (timeLeft > float.Epsilon && triggerZoneFinish.isFinised == true)
				{
					if(success == false && failed == false)
					{
						success = true;
						callDialog = true;
						
						drivetrain.carController.enabled = false;
						drivetrain.throttle = 0;
						PlayerCar.rigidbody.drag =5;
					}
				}//end success
			}//end non-one-way-level check
			else{
				//custom finish zone
				if(triggerZoneCheckpointFinish.passed == true)
				{
					triggerZoneCheckpointFinish.gameObject.active = false;
					triggerZoneCheckpointA.gameObject.active = true;
					triggerZoneCheckpointFinish.passed = false;
					lap += 1;	
				}
				//custom A zone
				if(triggerZoneCheckpointA.passed == true)
				{
					triggerZoneCheckpointA.gameObject.active = false;
					triggerZoneCheckpointB.gameObject.active = true;	
					triggerZoneCheckpointA.passed = false;
				}
				//custom B zone
				if(triggerZoneCheckpointB.passed == true)
				{
					triggerZoneCheckpointB.gameObject.active = false;
					triggerZoneCheckpointFinish.gameObject.active = true;	
					triggerZoneCheckpointB.passed = false;
				}

				//player failed if player has hit too many cones or time is up or car has fallen down below MinLevelDepth or has turned over
				if (ConesHitted > (conesBronze-1) || 
					(timeLeft <= 0 && circuit.Laps > lap) || 
					PlayerCar.transform.localPosition.y <= MinLevelDepth || 
					FailedByOverturn == true || 
					FailedByLoseJunk == true)
				{
					if(failed == false && success == false)
					{
						failed = true;
						callDialog = true;
						
						drivetrain.carController.enabled = false;
						drivetrain.throttle = 0;
						PlayerCar.rigidbody.drag =5;
					}
				} //end failed

				//player success if player is be in time and his lap is up
				if (timeLeft > float.Epsilon && lap == circuit.Laps)
				{
					if(failed == false && success == false)
					{
						success = true;
						callDialog = true;
						
						drivetrain.carController.enabled = false;
						drivetrain.throttle = 0;
						PlayerCar.rigidbody.drag =5;
					}
				}//end success		
			}//end noonewaylevel check
		}//end levels
		
		//cone counter
		if(ConesHitted > conesGold - 1)
		{
			if(ConesHitted >= conesBronze - 1){
				ConeCountField.material.color = new Color(1f, 0f, 0.245f, 1f);
			}
			else if(ConesHitted > conesSilver){
				ConeCountField.material.color = new Color(0.995f, 0.42f, 0.205f, 1f);
			}
			else{
				ConeCountField.material.color = new Color(0.98f, 0.92f, 0.385f, 1f);
			}
		}
		
		if(StartAsInversemode == true)
		{
			OverrunOutput[0].guiText.text = string.Format("{0:0} {1:0}", Overrun, OverrunTotal);
		}
		
		ConeCountField.text = string.Format("{0:0}", Mathf.Max(0, conesBronze - ConesHitted));
		
		//lab count
		circuit.LapCountText.text = string.Format("{0:0} {1:0}", Mathf.Max(1, Mathf.Min(circuit.Laps, lap+1)), circuit.Laps);
		
		//dialogs
		if(callDialog == true)
		{
			AdvertisementHandler.ShowAds();
			HideGUI(true);
			
			//hand all dialogs here for more performance otherwise GUI-content will magically disappears
			
			if(pause == true)
			{
				HidePauseDialog(false);
				Time.timeScale = 0;
				AudioListener.volume = 0;
				
				for (int i=0; i<touchCount; i++) {
					Touch touch = Input.GetTouch (i);
					
					if(touch.phase == TouchPhase.Ended)
					{						
						if(pauseMenu.ButtonExit != null && pauseMenu.ButtonExit.texture != null && pauseMenu.ButtonExit.HitTest(touch.position))
						{
							//exit
							Time.timeScale = 1;
							AudioListener.volume = 0;
							
							PlayerPrefs.SetInt("StartAsJunkmode", 0);
							PlayerPrefs.SetInt("StartAsInversemode", 0);

							if(loadHD)
							{
								Application.LoadLevel("SelectMenu_HD");
							}else{
								Application.LoadLevel("SelectMenu");
							}
						}
						
						if(pauseMenu.ButtonResume != null && pauseMenu.ButtonResume.texture != null && pauseMenu.ButtonResume.HitTest(touch.position))
						{
							//resume
							Time.timeScale = 1;
							AudioListener.volume = 1f;
							
							HidePauseDialog(true);
							HideGUI(false);
							
							pause = false;
							callDialog = false;
							AdvertisementHandler.HideAds();
						}
					}
				}//end touch count
			}
			
			if(failed == true)
			{
				if(waitBeforeDialog == false)
				{
					StartCoroutine(WaitBeforDialog());
				}
				else{
					HideFailedDialog(false);
					
					//Set reason only one time!
					if(failedMenu.TextFieldReason != null && reasonIsOut == false)
					{
						
						//Player falls down
						if(PlayerCar.transform.localPosition.y <= MinLevelDepth && success == false && reasonIsOut == false)
						{
							failedMenu.TextFieldReason.text = "You fell down.";
							failedMenu.TextFieldReason.material.color = new Color(1f, 0f, 0.2f, 1f); //red
							reasonIsOut = true;
						}
						
						//Player hit too many cones
						if (ConesHitted > (conesBronze-1) && reasonIsOut == false)
						{
							failedMenu.TextFieldReason.text = "You hit too many cones.";
							failedMenu.TextFieldReason.material.color = new Color(0.95f, 0.8f, 0.05f, 1f); //yellow
							reasonIsOut = true;
						}
						
						//Player has turned over
						if(FailedByOverturn == true && reasonIsOut == false)
						{
							failedMenu.TextFieldReason.text = "Your car has turned over.";
							failedMenu.TextFieldReason.material.color = new Color(0.95f, 0.8f, 0.05f, 1f); //yellow
							reasonIsOut = true;
						}
						
						//Player has lost all junk
						if(FailedByLoseJunk == true && reasonIsOut == false)
						{		
							failedMenu.TextFieldReason.text = "You have lost the junk.";
							failedMenu.TextFieldReason.material.color = new Color(0.95f, 0.8f, 0.05f, 1f); //yellow
							reasonIsOut = true;
						}
						
						//Player current mode
						if(OverrideOneWayMode == false)
						{
							//Player out of time
							if(timeLeft <= 0 && !triggerZoneFinish.isFinised && success == false && reasonIsOut == false)
							{
								failedMenu.TextFieldReason.text = "Time is up.";
								failedMenu.TextFieldReason.material.color = new Color(1f, 0.465f, 0f, 1f); //orange
								reasonIsOut = true;
							}
						}
						else{
							//Player out of time
							if(timeLeft <= 0 && circuit.Laps > lap && success == false && reasonIsOut == false)
							{
								failedMenu.TextFieldReason.text = "Time is up.";
								failedMenu.TextFieldReason.material.color = new Color(1f, 0.465f, 0f, 1f); //orange
								reasonIsOut = true;
							}
						}
					}

					for (int i=0; i<touchCount; i++) {
						Touch touch = Input.GetTouch (i);
						
						if(touch.phase == TouchPhase.Ended)
						{
							if(failedMenu.ButtonExit != null && failedMenu.ButtonExit.texture != null && failedMenu.ButtonExit.HitTest(touch.position))
							{
								//exit
								failed = false;
								callDialog = false;
								
								AudioListener.volume = 0;
								
								
								PlayerPrefs.SetInt("StartAsJunkmode", 0);
								PlayerPrefs.SetInt("StartAsInversemode", 0);
								
								if(loadHD)
								{
									Application.LoadLevel("SelectMenu_HD");
								}else{
									Application.LoadLevel("SelectMenu");
								}
							}
							
							if(failedMenu.ButtonRestart != null && failedMenu.ButtonRestart.texture != null && failedMenu.ButtonRestart.HitTest(touch.position))
							{
								//restart
								failed = false;
								callDialog = false;
								HideGUI(false);
								AdvertisementHandler.HideAds();
								
								Application.LoadLevel(Application.loadedLevelName);
							}
						}
					}
				}
			}
			
			if(success == true)
			{
				if(calculateGrade == false)
				{
					SuccessGrade();	
					calculateGrade = true;
				}
				
				
				if(waitBeforeDialog == false)
				{
					StartCoroutine(WaitBeforDialog());
				}
				else{
					HideSuccessDialog(false);
					if(saveStatistic == false) StartCoroutine(RankStarAnim()); //only on the first frame of the dialog
					
					//Player has success, allowed to safe time
					saveStatistic = true;
					
					for (int i=0; i<touchCount; i++) {
						Touch touch = Input.GetTouch (i);
						
						if(touch.phase == TouchPhase.Ended)
						{
							if(successMenu.ButtonExit != null && successMenu.ButtonExit.texture != null && successMenu.ButtonExit.HitTest(touch.position))
							{
								//exit
								success = false;
								callDialog = false;
								
								AudioListener.volume = 0;
								
								PlayerPrefs.SetInt("StartAsJunkmode", 0);
								PlayerPrefs.SetInt("StartAsInversemode", 0);
								
								if(loadHD)
								{
									Application.LoadLevel("SelectMenu_HD");
								}else{
									Application.LoadLevel("SelectMenu");
								}
							}
							
							if(successMenu.ButtonRestart != null && successMenu.ButtonRestart.texture != null && successMenu.ButtonRestart.HitTest(touch.position))
							{
								//restart
								success = false;
								callDialog = false;
								HideGUI(false);
								AdvertisementHandler.HideAds();

								Application.LoadLevel(Application.loadedLevelName);
							}
						}
					}
				}
			}	
		}//end callDialog
	}//end Update
	
	
	/// <summary>
	/// Simple trick to make a small delay while dialog is called
	/// </summary>
	public System.Collections.IEnumerator WaitBeforDialog() 
	{
		if(waitDialogTime > 0)
		{
			yield return new WaitForSeconds(waitDialogTime);	
		}
		
		waitBeforeDialog = true;
	}

	/// <summary>
	/// Star animation (1 time / on success)
	/// </summary>
	public System.Collections.IEnumerator RankStarAnim()
	{
		string animName;
		
		if(loadHD){
			animName = "rankStar_anim1_HD";
		}else{
			animName = "rankStar_anim1";
		}
		
		if(StartAsJunkmode == false && StartAsInversemode == false){
			successMenu.BasicStarActive1.animation[animName].speed = successMenu.StarsAnimSpeed;
			successMenu.BasicStarActive2.animation[animName].speed = successMenu.StarsAnimSpeed;
			successMenu.BasicStarActive3.animation[animName].speed = successMenu.StarsAnimSpeed;
			
			yield return new WaitForSeconds(0.3f);
			successMenu.BasicStarActive1.animation.Play(animName);
			
			yield return new WaitForSeconds(0.3f);
			successMenu.BasicStarActive2.animation.Play(animName);
			
			yield return new WaitForSeconds(0.3f);
			successMenu.BasicStarActive3.animation.Play(animName);
			
			//Display autor
			yield return new WaitForSeconds(1.05f);
			if(successTime < LevelProps.Stats[TrackID-1].AutorTime && gradeValue == 3)
			{
				successMenu.AutorOverlay.enabled = true;
				successMenu.AutorOverlay.animation.Play("autor_overlay");
				
				yield return new WaitForSeconds(0.15f);
				successMenu.AutorBeaten.enabled = true;
			}
		}//end basic mode
		
		if(StartAsJunkmode == true && StartAsInversemode == false)
		{
			successMenu.JunkStarActive1.animation[animName].speed = successMenu.StarsAnimSpeed;
			successMenu.JunkStarActive2.animation[animName].speed = successMenu.StarsAnimSpeed;
			successMenu.JunkStarActive3.animation[animName].speed = successMenu.StarsAnimSpeed;
			
			yield return new WaitForSeconds(0.3f);
			successMenu.JunkStarActive1.animation.Play(animName);
			
			yield return new WaitForSeconds(0.3f);
			successMenu.JunkStarActive2.animation.Play(animName);
			
			yield return new WaitForSeconds(0.3f);
			successMenu.JunkStarActive3.animation.Play(animName);
		}//end junkmode
		
		if(StartAsInversemode == true)
		{
			successMenu.InverseStarActive1.animation[animName].speed = successMenu.StarsAnimSpeed;
			successMenu.InverseStarActive2.animation[animName].speed = successMenu.StarsAnimSpeed;
			successMenu.InverseStarActive3.animation[animName].speed = successMenu.StarsAnimSpeed;
			
			yield return new WaitForSeconds(0.3f);
			successMenu.InverseStarActive1.animation.Play(animName);
			
			yield return new WaitForSeconds(0.3f);
			successMenu.InverseStarActive2.animation.Play(animName);
			
			yield return new WaitForSeconds(0.3f);
			successMenu.InverseStarActive3.animation.Play(animName);
		}
	}
	
	/// <summary>
	/// Will calculate current success grade and safe it 
	/// </summary>
	private void SuccessGrade()
	{
		//Calculate grade
		successTime = Time.time - timeActivated - StartDelay;
		
		if(StartAsInversemode == false)
		{
			if(successTime <= timeGold && ConesHitted <= (conesGold - 1))
			{
				gradeValue = 3;
				Debug.Log("Grade: Gold");
			}
			else if(successTime <= timeSilver && ConesHitted <= (conesSilver))
			{
				gradeValue = 2;
				Debug.Log("Grade: Silver");
			}
			else if(successTime <= timeBronze && ConesHitted <= (conesBronze - 1))
			{
				gradeValue = 1;
				Debug.Log("Grade: Bronze");
			}
			else if(ConesHitted > (conesBronze - 1))
			{
				gradeValue = 0;
				Debug.Log("Grade: None");
			}
		}else{
			if(successTime <= timeGold && ConesHitted <= (conesGold - 1) && Overrun == OverrunTotal)
			{
				gradeValue = 3;
				Debug.Log("Grade: Gold");
			}
			else if(successTime <= timeSilver && ConesHitted <= (conesSilver) && Overrun >= Mathf.CeilToInt(OverrunTotal / 2f))
			{
				gradeValue = 2;
				Debug.Log("Grade: Silver");
			}
			else if(successTime <= timeBronze && ConesHitted <= (conesBronze - 1) && Overrun > 0)
			{
				gradeValue = 1;
				Debug.Log("Grade: Bronze");
			}
			else if(ConesHitted > (conesBronze - 1))
			{
				gradeValue = 0;
				Debug.Log("Grade: None");
			}
		}

		if(gradeValue > 0 && alreadedSaved == false)
		{
			alreadedSaved = true;
			SaveStats();
		}
	}
	
	/// <summary>
	/// Will save grade to the target state and time if needed
	/// </summary>
	private void SaveStats()
	{
		float autorTime = LevelProps.Stats[TrackID-1].AutorTime;
		
		string hasBasicState = "TrackID_"+TrackID+"_hasBasicState";
		string hasJunkState = "TrackID_"+TrackID+"_hasJunkState";
		string hasInverseState = "TrackID_"+TrackID+"_hasInverseState";
		
		string playersBestTimeKey = "TrackID_"+TrackID+"_playersBestTime";
		string playersSuccessTimeKey = "TrackID_"+TrackID+"_playersSuccessTime";
		
		if(StartAsJunkmode == false && StartAsInversemode == false)
		{
			//playsBestTime
			if(successTime < autorTime &&  gradeValue == 3)
			{
				if(!PlayerPrefs.HasKey(playersBestTimeKey))
				{
					PlayerPrefs.SetFloat(playersBestTimeKey, successTime);
					Debug.Log("First time save players best time '"+playersBestTimeKey+"' at value: "+successTime+"sec. / AUTOR:"+autorTime);
				}else if(PlayerPrefs.GetFloat(playersBestTimeKey) > successTime)
				{
					PlayerPrefs.SetFloat(playersBestTimeKey, successTime);
					Debug.Log("Save players best time '"+playersBestTimeKey+"' at value: "+successTime+"sec. / AUTOR:"+autorTime);
				}else{
					Debug.Log("Didn't saved, because your current record > your former record.");
				}
			} //end fine grade
			else{
				
				if(gradeValue != 3){
					Debug.Log("Didn't saved 'players best time', because grade '"+gradeValue+"' too low.");
				}else{
					Debug.Log("Didn't saved 'players best time', because autor record: '"+autorTime+"' < your record: '"+successTime+"'.");
				}
			}
			
			//playersSuccessTimeKey
			if((!PlayerPrefs.HasKey(playersSuccessTimeKey) && gradeValue == 3))
			{
				PlayerPrefs.SetFloat(playersSuccessTimeKey, successTime);
			}else if((successTime < PlayerPrefs.GetFloat(playersSuccessTimeKey) && gradeValue == 3))
			{
				PlayerPrefs.SetFloat(playersSuccessTimeKey, successTime);
			}
			else{
				Debug.Log("Didn't saved, because your current success time > your former success time.");
			}
			
	
			if(!PlayerPrefs.HasKey(hasBasicState) || PlayerPrefs.GetInt(hasBasicState) < gradeValue)
			{
				PlayerPrefs.SetInt(hasBasicState, gradeValue);
				Debug.Log("[BASIC_MODE]: Save stats '"+hasBasicState+"' at value: "+gradeValue);
			}else{
				Debug.Log("[BASIC_MODE]: Didn't saved because of a higher or equal grade was reached.");
			}
		}//end basic mode
		
		if(StartAsJunkmode == true && StartAsInversemode == false)
		{
			if(!PlayerPrefs.HasKey(hasJunkState) || PlayerPrefs.GetInt(hasJunkState) < gradeValue)
			{
				PlayerPrefs.SetInt(hasJunkState, gradeValue);
				Debug.Log("[JUNK_MODE]: Save stats '"+hasJunkState+"' at value: "+gradeValue);
			}else{
				Debug.Log("[JUNK_MODE]: Didn't saved because of a higher or equal grade was reached.");
			}
		}//end junkmode	
		
		if(StartAsInversemode == true)
		{
			if(!PlayerPrefs.HasKey(hasInverseState) || PlayerPrefs.GetInt(hasInverseState) < gradeValue)
			{
				PlayerPrefs.SetInt (hasInverseState, gradeValue);
				Debug.Log("[INVERSE_MODE]: Save stats '"+hasInverseState+"' at value: "+gradeValue);
			}else{
				Debug.Log("[INVERSE_MODE]: Didn't saved because of a higher or equal grade was reached.");
			}
		}//end inversemode	
	}//end SaveStats

	/// <summary>
	/// This function will hide object(s), which independent from the PauseMenu, FailedMenu or SuccessMenu.
	/// </summary>
	private void HideGUI(bool hide) 
	{
		for (int i=0; i<HideOnDialog.Length; i++)
		{
			if(HideOnDialog[i] != null)
			{
				HideOnDialog[i].active = !hide;
			}
		}
	}
	
	/// <summary>
	/// Hide or show the Pause Menu
	/// </summary>
	private void HidePauseDialog(bool hide)
	{
		pauseMenu.Base.enabled = !hide; 
		pauseMenu.ButtonExit.enabled = !hide; 
		pauseMenu.ButtonExitCaption.enabled = !hide; 
		pauseMenu.ButtonResume.enabled = !hide;
		pauseMenu.ButtonResumeCaption.enabled = !hide;
	}
	
	/// <summary>
	/// Hide or show the Failed Menu
	/// </summary>
	private void HideFailedDialog(bool hide) 
	{
		failedMenu.Base.enabled = !hide; 
		failedMenu.ButtonExit.enabled = !hide;
		failedMenu.ButtonExitCaption.enabled = !hide;
		failedMenu.ButtonRestart.enabled = !hide;
		failedMenu.ButtonRestartCaption.enabled = !hide;
		failedMenu.TextFieldReason.enabled = !hide;
	}
	
	/// <summary>
	/// Hide or show the Success Menu
	/// </summary>
	private void HideSuccessDialog(bool hide) 
	{
		successMenu.Base.enabled = !hide; 
		successMenu.ButtonExit.enabled = !hide;
		successMenu.ButtonExitCaption.enabled = !hide;
		successMenu.ButtonRestart.enabled = !hide;
		successMenu.ButtonRestartCaption.enabled = !hide;
		successMenu.StarInActive1.enabled = !hide;
		successMenu.StarInActive2.enabled = !hide;
		successMenu.StarInActive3.enabled = !hide;
		successMenu.currentSuccessTime.enabled = !hide;
		
		//success rank
		System.TimeSpan tSpan = System.TimeSpan.FromSeconds(successTime);
		successMenu.currentSuccessTime.text = string.Format(@"{0:00}:{1:00}:{2:000}", tSpan.Minutes, tSpan.Seconds, tSpan.Milliseconds);
			
		if(gradeValue == 3)
		{
			if(StartAsJunkmode == true)
			{
				successMenu.JunkStarActive1.enabled = !hide;
				successMenu.JunkStarActive2.enabled = !hide;
				successMenu.JunkStarActive3.enabled = !hide;
			}else if(StartAsInversemode == true)
			{
				successMenu.InverseStarActive1.enabled = !hide;
				successMenu.InverseStarActive2.enabled = !hide;
				successMenu.InverseStarActive3.enabled = !hide;
			}else{
				successMenu.BasicStarActive1.enabled = !hide;
				successMenu.BasicStarActive2.enabled = !hide;
				successMenu.BasicStarActive3.enabled = !hide;
			}
		}
		if(gradeValue == 2)
		{
			if(StartAsJunkmode == true)
			{
				successMenu.JunkStarActive1.enabled = !hide;
				successMenu.JunkStarActive2.enabled = !hide;
			}else if(StartAsInversemode == true)
			{
				successMenu.InverseStarActive1.enabled = !hide;
				successMenu.InverseStarActive2.enabled = !hide;
			}else{
				successMenu.BasicStarActive1.enabled = !hide;
				successMenu.BasicStarActive2.enabled = !hide;
			}
		}
		if(gradeValue == 1)
		{
			if(StartAsJunkmode == true)
			{
				successMenu.JunkStarActive1.enabled = !hide;
			}else if(StartAsInversemode == true)
			{
				successMenu.InverseStarActive1.enabled = !hide;
			}else{
				successMenu.BasicStarActive1.enabled = !hide;
			}
		}		
	}
	
	/// <summary>
	/// Changes objects, mechanics or something else based on the selected mode
	/// </summary>
	private void ManageStartMode(bool junk, bool inverse) 
	{
		if(junk == true)
		{
			//manage component
			carDynamics = GetComponentInChildren<CarDynamics>();
			mobileCarController = GetComponentInChildren<MobileCarController>();
			axisCarController = GetComponentInChildren<AxisCarController>();
			arcader = GetComponentInChildren<Arcader>();

			//change values for true junk-mode
			mobileCarController.steerTime = 0.5f;
			mobileCarController.steerReleaseTime = 0.35f;
			mobileCarController.steerCorrectionFactor = 0;
			mobileCarController.TCS = false;

			axisCarController.steerTime = 0.5f;
			axisCarController.steerReleaseTime = 0.35f;
			axisCarController.steerCorrectionFactor = 0;
			axisCarController.TCS = false;

			carDynamics.inertiaFactor = 1.5f;
			arcader.torqueHelperStrength = 0.75f;
			arcader.gripHelperStrength = 0.3f;
			Debug.Log ("Loaded as [JUNK-MODE]");
		}else{
			//destroy the junk-mode objects, because we are adressing them in general.
			for (int i=0; i<JunkmodeObjectGroup.Length; i++) {
				if(JunkmodeObjectGroup[i] != null)
				{
					Destroy(JunkmodeObjectGroup[i].gameObject);
				}	
			}
		}
		
		if(inverse == true)
		{
			Debug.Log ("Loaded as [INVERSE-MODE]");
		}else{
			//destroy the overrun objects, because we are adressing them in general.
			Destroy(OverrunOutput[0].gameObject);
			Destroy(OverrunOutput[1].gameObject);
			Destroy(OverrunGroup.gameObject);
		}
		
		if(junk == true && inverse == true)
		{
			PlayerPrefs.SetInt("StartAsJunkmode", 0);
			PlayerPrefs.SetInt("StartAsInversemode", 0);

			Debug.LogWarning ("JUNK-MODE & INVERSE-MODE are active. <- Invalid mode combination, pref-keys restetted to zero!");

			if(loadHD)
			{
				Application.LoadLevel("MainMenu_HD");
			}else{
				Application.LoadLevel("MainMenu");
			}
		}
	}
	
	/// <summary>
	/// Simple class to handle circuit(s), not used if the level is style of OneWayMode
	/// </summary>
	[System.Serializable]
	public class Circuit
	{
		/// <summary>
		/// Laps for circuit-levels
		/// </summary>
		public int Laps;
		
		/// <summary>
		/// Show the current / max amount of laps to finish. eg. '1/3'
		/// </summary>
		public GUIText LapCountText;
		
		/// <summary>
		/// Captioning for the current / max amount of laps to finish. eg. 'LAP 1/3'
		/// </summary>
		public GUITexture LapCountField;
		
		/// <summary>
		/// The final checkpoint of the level.
		/// </summary>
		public GameObject checkpointFinish;
		
		/// <summary>
		/// The first checkpoint for oneway-levels.
		/// </summary>
		public GameObject checkpointA;
		
		/// <summary>
		/// The second checkpoint for oneway-levels.
		/// </summary>
		public GameObject checkpointB;
	}
	
	/// <summary>
	/// Simple class to manage the countdown decals on vertical postion:
	/// {Go, Three, Two, One}
	/// </summary>
	[System.Serializable]
	public class CounterDecals
	{
		public GUITexture texOne;
		public GUITexture texTwo;
		public GUITexture texThree;
		public GUITexture texGo;
	}
	
	/// <summary>
	/// Simple class to store and organize a touch-able button.
	/// </summary>
	[System.Serializable]
	public class TouchButton
	{
		public GUITexture texture;
	}
	
	/// <summary>
	/// This class represents the PauseMenu
	/// </summary>
	[System.Serializable]
	public class PauseMenu
	{
		/// <summary>
		/// The background texture of dialog.
		/// </summary>
		public GUITexture Base;
		
		/// <summary>
		/// This stored button will be called (PauseMenu >> true), if '{selected LevelController}.CallPauseDialog' has been touched.
		/// </summary>
		public GUITexture ButtonResume;
		
		/// <summary>
		/// Handle button decal/text.
		/// </summary>
		public GUIText ButtonResumeCaption;
		
		/// <summary>
		/// This stored button will be called (PauseMenu >> true), if '{selected LevelController}.CallPauseDialog' has been touched.
		/// </summary>
		public GUITexture ButtonExit;
		
		/// <summary>
		/// Handle button decal/text.
		/// </summary>
		public GUIText ButtonExitCaption;
	}
	
	/// <summary>
	/// This class represents the FailedMenu
	/// </summary>
	[System.Serializable]
	public class FailedMenu
	{
		/// <summary>
		/// The background texture of dialog.
		/// </summary>
		public GUITexture Base;
		
		/// <summary>
		/// This stored button will be called (FailedMenu >> true), if player is failed.
		/// </summary>
		public GUITexture ButtonRestart;
		
		/// <summary>
		/// Handle button decal/text.
		/// </summary>
		public GUIText ButtonRestartCaption;
		
		/// <summary>
		/// This stored button will be called (FailedMenu >> true), if player is failed.
		/// </summary>
		public GUITexture ButtonExit;
		
		/// <summary>
		/// Handle button decal/text.
		/// </summary>
		public GUIText ButtonExitCaption;
		
		/// <summary>
		/// This stored GUIText will be updated with reason(s) when FailedMenu >> true.
		/// </summary>
		public GUIText TextFieldReason;
	}
	
	/// <summary>
	/// This class represents the SuccessMenu
	/// </summary>
	[System.Serializable]
	public class SuccessMenu
	{
		/// <summary>
		/// Adjust the speed of the star animations
		/// </summary>
		public float StarsAnimSpeed = 1f;
		
		/// <summary>
		/// The background texture of dialog.
		/// </summary>
		public GUITexture Base;
		
		/// <summary>
		/// This stored button will be called (SuccessMenu >> true), if player is successed.
		/// </summary>
		public GUITexture ButtonRestart;
		
		/// <summary>
		/// Handle button decal/text.
		/// </summary>
		public GUIText ButtonRestartCaption;
		
		/// <summary>
		/// This stored button will be called (SuccessMenu >> true), if player is successed.
		/// </summary>
		public GUITexture ButtonExit;
		
		/// <summary>
		/// Handle button decal/text.
		/// </summary>
		public GUIText ButtonExitCaption;
		
		/// <summary>
		/// These GUITextures are preloaded stars for success-dialog, depending on basicmode.
		/// </summary>
		public GUITexture BasicStarActive1;
		public GUITexture BasicStarActive2;
		public GUITexture BasicStarActive3;
		
		/// <summary>
		/// These GUITextures are preloaded stars for success-dialog, depending on junkmode.
		/// </summary>
		public GUITexture JunkStarActive1;
		public GUITexture JunkStarActive2;
		public GUITexture JunkStarActive3;
		
		/// <summary>
		/// These GUITextures are preloaded stars for success-dialog, depending on inversemode.
		/// </summary>
		public GUITexture InverseStarActive1;
		public GUITexture InverseStarActive2;
		public GUITexture InverseStarActive3;
		
		/// <summary>
		/// This GUITexture are the first of a series stars for success-dialog, generic only.
		/// </summary>
		public GUITexture StarInActive1;
		public GUITexture StarInActive2;
		public GUITexture StarInActive3;
		
		/// <summary>
		/// These GUITextures will be updated with player stats on successMenu >> show.
		/// </summary>
		public GUIText currentSuccessTime;
		
		//InitAutor
		public GUITexture AutorBeaten;
		public GUITexture AutorOverlay;
	}
}

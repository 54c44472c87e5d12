/*
 * Runs a paged help sequence whose position is the integer stepCount, read at start from
 * "CallHelpState" (0 when absent). Step -1 is a question page with Yes, Maybe and No, steps 0 to 2
 * show BaseHelp pages, and steps 3 to 5 show HUD help that fades in through CycleHudHelp. Each
 * touch handler changes stepCount, then RefreshButtons sets the visible buttons and StepProcess
 * sets the visible images. Finishing, skipping or answering No stores "LoadHelpFirstStart" = 1 and
 * loads the main menu variant matching LevelProps.IsHD.
 */
using UnityEngine;
using System.Collections;

public class HelpController : MonoBehaviour {

	public GUITexture[] BaseHelp;
	public GUITexture[] HudHelp;

	public TouchButton Next;
	public TouchButton Previous;
	public TouchButton Skip;
	public TouchButton Ok;
	
	public TouchButton QuickYes;	
	public TouchButton QuickNo;
	public TouchButton QuickMaybe;
	
	public Loader loader;
	
	private int stepCount;
	private bool loadHD;
	
	[System.Serializable]
	public class TouchButton {
		public GUITexture texture;
		public GUIText caption;
	}
	
	[System.Serializable]
	public class Loader {
		public GUITexture frame;
		public GUITexture coverage;
		public GUIText tip;
	}
	
	
	void Start () {
		loadHD = LevelProps.IsHD;
		
		AdvertisementHandler.ShowAds();
		
		// Hides only entries that have a texture assigned; StepProcess shows the current step's
		// page afterwards.
		for(int i = 0; i < BaseHelp.Length; i++){
			if(BaseHelp[i].texture != null){
				BaseHelp[i].enabled = false;
			}
		}
		
		for(int i = 0; i < HudHelp.Length; i++){
			if(HudHelp[i].texture != null){
				HudHelp[i].enabled = false;
			}
		}
		
		if(!PlayerPrefs.HasKey("CallHelpState")){
			PlayerPrefs.SetInt("CallHelpState", 0);
		}
		
		stepCount = PlayerPrefs.GetInt("CallHelpState");
		
		Loading(false, string.Empty);
		
		RefreshButtons();
		StepProcess(stepCount);
		
		print(stepCount);
		
	}
	
	void Update () {
		int touchCount = Input.touchCount;
		for ( int i = 0; i < touchCount; ++i ) {
			
			Touch touch = Input.GetTouch(i);
			
			// Buttons react when a touch ends over an enabled texture. The checks run in order
			// within one touch, so a later check sees the enabled flags an earlier handler just
			// changed.
			if ( touch.phase == TouchPhase.Ended ) {
				
				if (QuickYes != null && QuickYes.texture != null) {
					if ( QuickYes.texture.HitTest(touch.position) && QuickYes.texture.enabled){
						// Yes and Maybe both skip the base pages and jump to the first HUD step.
						stepCount = 3;
						RefreshButtons();
						StepProcess(stepCount);
					}
				}
				
				if (QuickMaybe != null && QuickMaybe.texture != null) {
					if ( QuickMaybe.texture.HitTest(touch.position) && QuickMaybe.texture.enabled){
						stepCount = 3;
						RefreshButtons();
						StepProcess(stepCount);
					}
				}
				
				if (QuickNo != null && QuickNo.texture != null) {
					if ( QuickNo.texture.HitTest(touch.position) && QuickNo.texture.enabled){
						PlayerPrefs.SetInt("LoadHelpFirstStart",1);
						if(loadHD){
							Loading(true, "MainMenu_HD");
						}
						else{
							Loading(true, "MainMenu");
						}
					}
				}
				
				if (Next != null && Next.texture != null) {
					if ( Next.texture.HitTest(touch.position) && Next.texture.enabled){
						stepCount++;
						RefreshButtons();
						StepProcess(stepCount);
					}
				}
				
				if (Ok != null && Ok.texture != null) {
					if ( Ok.texture.HitTest(touch.position) && Ok.texture.enabled){
						
						// Ok advances through steps 3 to 5. At step 5, whose caption reads "To
						// Main Menu", it leaves for the main menu.
						if(stepCount < 5){
							stepCount++;
							RefreshButtons();
							StepProcess(stepCount);
						}
						else{
							PlayerPrefs.SetInt("LoadHelpFirstStart",1);
							if(loadHD){
								Loading(true, "MainMenu_HD");
							}
							else{
								Loading(true, "MainMenu");
							}
						}
						
					}
				}
				
				if (Previous != null && Previous.texture != null) {
					if ( Previous.texture.HitTest(touch.position) && Previous.texture.enabled){
						stepCount--;
						print(stepCount);
						RefreshButtons();
						StepProcess(stepCount);
					}
				}
				
				if (Skip != null && Skip.texture != null) {
					if ( Skip.texture.HitTest(touch.position) && Skip.texture.enabled){
						PlayerPrefs.SetInt("LoadHelpFirstStart",1);
						if(loadHD){
							Loading(true, "MainMenu_HD");
						}
						else{
							Loading(true, "MainMenu");
						}
					}
				}
				
			} //TouchPhase.Ended

		}
	}
	
	/// <summary>
	/// Visibility per step: -1 shows only Yes, No and Maybe; 0 shows Next and Skip; 1 and 2 add
	/// Previous; 3 and above show only Ok, so the HUD steps only move forward.
	/// </summary>
	void RefreshButtons(){
		Previous.texture.enabled 	= 	(stepCount > 0) && (stepCount < 3);
		Previous.caption.enabled 	= 	(stepCount > 0) && (stepCount < 3);
		
		Next.texture.enabled 		= 	(stepCount <= 2) && (stepCount != -1);
		Next.caption.enabled 		= 	(stepCount <= 2) && (stepCount != -1);
		
		Ok.texture.enabled 			= 	(stepCount >= 3);
		Ok.caption.enabled 			= 	(stepCount >= 3);
		
		Skip.texture.enabled 		= 	(stepCount < 3) && (stepCount != -1);
		Skip.caption.enabled 		= 	(stepCount < 3) && (stepCount != -1);
		
		QuickYes.texture.enabled 	= 	(stepCount == -1);
		QuickYes.caption.enabled 	= 	(stepCount == -1);
		
		QuickNo.texture.enabled 	= 	(stepCount == -1);
		QuickNo.caption.enabled 	= 	(stepCount == -1);
		
		QuickMaybe.texture.enabled 	= 	(stepCount == -1);
		QuickMaybe.caption.enabled 	= 	(stepCount == -1);
	}
	
	/// <summary>
	/// Needs at least four BaseHelp and six HudHelp entries. BaseHelp[3] is the -1 page and
	/// BaseHelp[0..2] match steps 0 to 2. HudHelp[0] stays visible from step 3 on, where HideAds is
	/// called; below step 3, ShowAds is called.
	/// </summary>
	void StepProcess(int count){
		
		if(count == -1){
			BaseHelp[3].enabled = true;
		}
		else{
			BaseHelp[3].enabled = false;
		}
		
		if(count == 0){
			BaseHelp[0].enabled = true;
		}
		else{
			BaseHelp[0].enabled = false;
		}
		
		if(count == 1){
			BaseHelp[1].enabled = true;
		}
		else{
			BaseHelp[1].enabled = false;
		}
		
		if(count == 2){
			BaseHelp[2].enabled = true;
			Next.caption.text = "Last Step >";
		}
		else{
			Next.caption.text = "Next >";
			BaseHelp[2].enabled = false;
		}
		
		if(count == 3){
			StartCoroutine(CycleHudHelp(true,false));			
		}
		else{
			// Leaving step 3 stops every coroutine and cancels its delayed second fade. This runs
			// before the step 4 and 5 branches start their own coroutines, so those are not
			// stopped.
			StopAllCoroutines();
			HudHelp[1].enabled = false;
			HudHelp[2].enabled = false;
		}
		
		if(count == 4){
			StartCoroutine(CycleHudHelp(false,true));			
		}
		else{
			HudHelp[4].enabled = false;
		}
		
		if(count == 5){
			StartCoroutine(CycleHudHelp(false,false));
			Ok.caption.text = "To Main Menu";
		}
		else{
			Ok.caption.text = "Ok";
			HudHelp[3].enabled = false;
			HudHelp[5].enabled = false;
		}
		
		if(count >= 3){
			HudHelp[0].enabled = true;
			AdvertisementHandler.HideAds();
		}
		else{
			HudHelp[0].enabled = false;
			AdvertisementHandler.ShowAds();
		}
	}
	
	/// <summary>
	/// Plays "help_alpha_in" on one or two HUD images, with the second starting 0.6 seconds after
	/// the first: step 3 shows [1] then [2], step 4 shows [4], and step 5 shows [3] then [5].
	/// </summary>
	public IEnumerator CycleHudHelp(bool stepThree, bool stepFour) {
		if(stepThree){
			HudHelp[1].enabled = true;
			HudHelp[1].animation.Play("help_alpha_in");

			yield return new WaitForSeconds(0.6f);

			HudHelp[2].enabled = true;
			HudHelp[2].animation.Play("help_alpha_in");
		}
		else if(stepFour){
			HudHelp[4].enabled = true;
			HudHelp[4].animation.Play("help_alpha_in");
		}
		else{
			HudHelp[3].enabled = true;
			HudHelp[3].animation.Play("help_alpha_in");

			yield return new WaitForSeconds(0.6f);

			HudHelp[5].enabled = true;
			HudHelp[5].animation.Play("help_alpha_in");
		}
	}
	
	/// <summary>
	/// Hides coverage, frame and tip. When loading, it shows a random tip and the full-screen
	/// coverage before requesting the scene.
	/// </summary>
	private void Loading(bool startLoading, string nameToLoad){
		loader.coverage.pixelInset = new Rect(0,0,Screen.width,Screen.height);
		loader.coverage.transform.position = new Vector3(0,0,5);
		loader.coverage.enabled = false;
		loader.frame.enabled = false;
		loader.tip.enabled = false;
		
		if(startLoading){
			int tip = Random.Range(0,LevelProps.LoadingTips.Length);
			loader.tip.enabled = true;
			loader.tip.text = LevelProps.LoadingTips[tip].hint;
			
			loader.coverage.enabled = true;
			loader.frame.enabled = true;
			
			Application.LoadLevel(nameToLoad);
		}
	}
}

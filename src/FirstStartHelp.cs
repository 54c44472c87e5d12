/*
 * Shows one help image chosen by the stored "FirstStartState" (1 basic, 2 junk, 3 inverse).
 * Touching the enabled Continue texture loads "TrackID_" followed by the stored
 * "ContinueLoadingID". If either key is missing, Start loads the select menu variant matching
 * LevelProps.IsHD instead.
 */
using UnityEngine;

public class FirstStartHelp : MonoBehaviour {

	public GUITexture basic;
	public GUITexture junk;
	public GUITexture inverse;

	public TouchButton Continue;
	
	public Loader loader;
	private int loadID;
	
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
		
		if (PlayerPrefs.HasKey("FirstStartState") && PlayerPrefs.HasKey("ContinueLoadingID")){
			basic.enabled 	= PlayerPrefs.GetInt("FirstStartState") == 1;
			junk.enabled 	= PlayerPrefs.GetInt("FirstStartState") == 2;
			inverse.enabled = PlayerPrefs.GetInt("FirstStartState") == 3;
			
			loadID = PlayerPrefs.GetInt("ContinueLoadingID");
		}
		else{
			//Error catch
			if(loadHD){
				Loading(true, "SelectMenu_HD");
			}
			else{
				Loading(true, "SelectMenu");
			}
		}
		Loading(false, string.Empty);
	}//Start
	
	void Update () {
		int touchCount = Input.touchCount;
		for ( int i = 0; i < touchCount; ++i ) {
			
			Touch touch = Input.GetTouch(i);
			
			if ( touch.phase == TouchPhase.Began ) {
					if (Continue != null && Continue.texture != null) {
					if ( Continue.texture.HitTest(touch.position) && Continue.texture.enabled){
						Loading(true, "TrackID_"+loadID);
					}
				}
			} //TouchPhase.Began

		}	
	}
	
	/// <summary>
	/// Stretches the coverage over the whole screen and hides the overlay. With startLoading it
	/// shows coverage, frame and a random tip before requesting the scene; integer Random.Range
	/// excludes its upper bound, so the index stays inside LoadingTips.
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

using UnityEngine;
using System.Collections;

public class SplashController : MonoBehaviour {
	
	public GUITexture LogoA;
	public GameObject LogoB;
	public GUITexture LogoBackground;
	public GUITexture Notice;
	public GUITexture NoticeHD;
	public GUITexture Notice2;
	public Loader loader;
	
	private bool loadHD;
	
	public float animSpeed = 1.0f;
	public float StartOffsetTime = 1.0f;
	
	[System.Serializable]
	public class Loader{
		public GUITexture frame;
		public GUITexture coverage;
		public GUIText tip;
	}
	
	void Start(){
		if(Time.timeScale != 1.0f){ Time.timeScale = 1.0f; }
		AudioListener.volume = 1.0f;
		// INIT LOADING help first start and calls
		if(!PlayerPrefs.HasKey("LoadHelpFirstStart")){ PlayerPrefs.SetInt("LoadHelpFirstStart",0);}
		if(!PlayerPrefs.HasKey("CallHelpState")){ PlayerPrefs.SetInt("CallHelpState", 3); } // 0 = Do Not Call Anymore, 1 = Call First Help. 2 = Call Second Help(Tiled). 3 = Call First Help Once More
			
		// LOAD HD CHECK
		loadHD = LevelProps.IsHD;
			
		LogoBackground.animation["logo_back_in"].speed = animSpeed;
		LogoBackground.animation["logo_back_out"].speed = animSpeed;
		LogoA.animation["logo_alpha_in"].speed = animSpeed;
		LogoA.animation["logo_alpha_out"].speed = animSpeed;
		LogoA.animation["logo_moves_and_fade_out"].speed = animSpeed;
		LogoB.animation["logo_float4_in"].speed = animSpeed;
		Notice.animation["notice_out"].speed = animSpeed;
		Notice.enabled = false;
		NoticeHD.animation["notice_out"].speed = animSpeed;
		NoticeHD.enabled = false;
		Notice2.animation["notice_out"].speed = animSpeed;
		LogoA.color = new Color(0.5f, 0.5f, 0.5f, 0.0f);
		LogoB.SetActiveRecursively(false);
		Notice2.color = new Color(0.5f, 0.5f, 0.5f, 0.0f);
		
		Loading(false, string.Empty); // DISABLE LOADING SCREEN ELEMENTS
		StartCoroutine(Delay());
	}
	
	public IEnumerator Delay(){
		if(loadHD){ NoticeHD.enabled = true;
		} else { Notice.enabled = true; }
		
		if(StartOffsetTime > 0){
			yield return new WaitForSeconds(StartOffsetTime);
		}
		StartCoroutine(StartEvent());
	}
	
	
	public IEnumerator StartEvent(){
		LogoBackground.animation.Play("logo_back_in");
		LogoA.animation.Play("logo_alpha_in");
		yield return new WaitForSeconds(3.0f);
		LogoA.animation.Play("logo_moves_and_fade_out");
		yield return new WaitForSeconds(0.5f);
		LogoB.SetActiveRecursively(true);
		LogoB.animation.Play("logo_float4_in");
		yield return new WaitForSeconds(2.5f);
		LogoB.animation.Play("logo_float4_out");
		if(loadHD){
			NoticeHD.animation.Play("notice_out");
		} else {
			Notice.animation.Play("notice_out");
		}
		LogoBackground.animation.Play("logo_back_out");
		yield return new WaitForSeconds(1);
		Notice2.color = new Color(0.5f, 0.5f, 0.5f, 0.5f);
		yield return new WaitForSeconds(1);
		Notice2.animation.Play("notice_out");
		yield return new WaitForSeconds(1);
		
		// RESET COMES FROM for gamesound, previously it set from a VidLoader.cs
		PlayerPrefs.SetInt("comes_from", 0);
		PlayerPrefs.SetFloat("AudioTimeStamp", 0.0f);
		
		if(PlayerPrefs.GetInt("LoadHelpFirstStart") != 1){
			PlayerPrefs.SetInt("CallHelpState", -1);
			if(loadHD){
				Application.LoadLevel("2_Help_HD");
			} else {
				Application.LoadLevel("2_Help");
			}
		} else {
			if(loadHD){
				Loading(true, "MainMenu_HD");
			} else {
				Loading(true, "MainMenu");
			}
		}
		
	}
	
	void Update (){
		// FAILSAVE - IF Videoloader message after X secs fails
		float Failsave_GoToMainMenu = 10.0f;	
		if( Time.time > Failsave_GoToMainMenu )
		{
			// RESET COMES FROM for gamesound, previously it set from a VidLoader.cs
			PlayerPrefs.SetInt("comes_from", 0);
			PlayerPrefs.SetFloat("AudioTimeStamp", 0.0f);
			
			if(PlayerPrefs.GetInt("LoadHelpFirstStart") != 1){
				PlayerPrefs.SetInt("CallHelpState", -1);
				if(loadHD){
					Application.LoadLevel("2_Help_HD");
				} else {
					Application.LoadLevel("2_Help");
				}
			} else {
				if(loadHD){
					Loading(true, "MainMenu_HD");
				} else {
					Loading(true, "MainMenu");
				}
			}
		}
	}
	
	private void Loading (bool startLoading, string nameToLoad){
		// PRE Set the GUI Textures Sized Fit to the current Screen. Exepct HUD Sprite
		loader.coverage.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		loader.coverage.transform.position = new Vector3(0, 0, 5);
			
		// Disable the Gui Elements in the Loading Scene
		loader.coverage.enabled = false;
		loader.frame.enabled = false;
		loader.tip.enabled = false;
		if(startLoading){
			// ENABLE and SET the wished Loading Screen
			int randLoadingTips = Random.Range(0, LevelProps.LoadingTips.Length);
			
			loader.tip.enabled = true;
			loader.tip.text = LevelProps.LoadingTips[randLoadingTips].hint;
			loader.coverage.enabled = true;
			loader.frame.enabled = true;
			Application.LoadLevel(nameToLoad);
		}
	}
	
}

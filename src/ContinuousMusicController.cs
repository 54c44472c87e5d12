/*
 * Keeps menu music running across scene loads: while a level load is in progress, each Update
 * stores the playback time under "AudioTimeStamp", and Start seeks back to that time. Playback
 * depends on the "settings_sound_music_menu" preference. Setting initCheck from elsewhere makes
 * the next Update re-read it once and then play or pause.
 */
using UnityEngine;

[RequireComponent (typeof (AudioSource))]
public class ContinuousMusicController : MonoBehaviour {
	
	private float musicTime;
	
	[HideInInspector]
	public 	bool initCheck = false;
	
	void Start(){
		audio.Stop();
		audio.volume = 0;
		bool MusicState = PlayerPrefs.GetInt("settings_sound_music_menu") != 0;
		
		if(!PlayerPrefs.HasKey("AudioTimeStamp")){
			PlayerPrefs.SetFloat("AudioTimeStamp", 0);
		}
		
		musicTime = PlayerPrefs.GetFloat("AudioTimeStamp");
		
		if(Application.loadedLevelName == "SelectMenu" || Application.loadedLevelName == "SelectMenu_HD"){
			audio.volume = 0.2f;
		}
		else{
			audio.volume = 0.4f;
		}
		
		audio.time = musicTime;
		
		if(MusicState){
			audio.Play();
		}
		
	} //Start
	
	void Update(){
		if(initCheck){
			WatchMusicState();
			initCheck = false;
		}
		
		if(Application.isLoadingLevel){
			SaveMusicTimeStamp();
		}
	} //Update
	
	void WatchMusicState(){
		bool MusicState = PlayerPrefs.GetInt("settings_sound_music_menu") != 0;
		
		if(MusicState){
			audio.Play();
		}
		else{
			audio.Pause();
		}
	}
	
	void SaveMusicTimeStamp(){
		PlayerPrefs.SetFloat("AudioTimeStamp", audio.time);
	}
} //ContinuousMusicController

/*
 * Runs a level-select screen: the player steps through the entries of LevelProps.Stats and sees
 * each level's target times, cone counts, difficulty, best time and earned stars, then taps one of
 * three mode buttons to load that track. Start restores the last selected index from PlayerPrefs,
 * hides all stars and lock overlays, then calls RefreshInfo and starts the SwapConditionTimes
 * coroutine. Update turns touches into index changes, which call RefreshInfo again, or into scene
 * loads, which write PlayerPrefs keys first and then go through Loading. When LockLevel is set,
 * RefreshInfo ends in LevelLock, whose button enabled flags decide which taps Update accepts and
 * which condition pages the coroutine shows.
 */
using UnityEngine;
using System;
using System.Collections;

public class SelectMenuController : MonoBehaviour {
	
	/// <summary>
	/// Index into LevelProps.Stats for the level on screen; Update keeps it between 0 and
	/// Stats.Length - 1, and it is saved as last_selected_level before any scene is loaded from
	/// here.
	/// </summary>
	[HideInInspector] public int activeLevel;
	/// <summary>
	/// Playback speed given to the star animation clip on each of the nine star textures in Start.
	/// </summary>
	public float StarsAnimSpeed = 2.0f;
	/// <summary>
	/// When true, RefreshInfo calls LevelLock so the mode buttons unlock by saved progress; when
	/// false the buttons keep whatever enabled state they have in the scene.
	/// </summary>
	public bool LockLevel = false;
	public LockGUI lockGUI;
	public BaseButton BackButton;
	public BaseButton IterateUp;
	public BaseButton IterateDown;
	public BaseButton StartLevel;
	public BaseButton StartJunkmode;
	public BaseButton StartInversemode;
	public PropertyOut propertyOut;
	public Loader loader;
	public GUIText IterateText;
	public GUITexture[] StarsBasic;
	public GUITexture[] StarsJunk;
	public GUITexture[] StarsInverse;
	public GUITexture AutorBeaten;
	public GUITexture BestTime;

	private float minutes, seconds, millisec;
	/// <summary>
	/// Star counts read from PlayerPrefs in RefreshInfo for the three modes; only the values 0 to 3
	/// change what is drawn.
	/// </summary>
	private int currentStateBasic, currentStateJunk, currentStateHard;
	private float smooth;
	/// <summary>
	/// Set by SwapConditionTimes at the end of a full cycle; Update clears it and starts a new
	/// cycle, so the condition pages keep rotating for as long as the screen is open.
	/// </summary>
	private bool swaped;
	/// <summary>
	/// Copied from LevelProps.IsHD in Start; it picks the star clip name and the _HD variants of
	/// the menu and help scene names.
	/// </summary>
	private bool loadHD;
	/// <summary>
	/// Name of the star animation clip, chosen in Start by loadHD and used for every star speed
	/// setting and Play call.
	/// </summary>
	private string animName;

	[Serializable]
	public class LockGUI {
		public GUITexture DisabledStart;
		public GUITexture DisabledJunk;
		public GUITexture DisabledInverse;
		public GUITexture HintLockStart;
		public GUITexture HintLockJunk;
		public GUITexture HintLockInverse;
		public GUITexture LockIsDisabled;
	}

	[Serializable]
	public class BaseButton {
		public GUITexture texture;
		public GUIText caption;
	}

	[Serializable]
	public class PropertyOut {
		public GUIText OutDifficulty;
		public GUIText OutTyp, OutRounds;
		public GUIText OutAutorTime, OutPlayersBestTime;
		public GUIText OutConditionCaption;
		public GUIText OutConeGold, OutConeSilver, OutConeBronze;
		public GUIText OutTimeGold, OutTimeSilver, OutTimeBronze;
	}

	[Serializable]
	public class Loader {
		public GUITexture frame;
		public GUITexture coverage;
		public GUIText tip;
	}

	void Start() {
		// fixes lost time-scale behavior in some special cases (e.g. started garbage)
		Time.timeScale = 1.0f;
		// fixes lost volume level behavior
		AudioListener.volume = 1.0f;

		// show Ads
		AdvertisementHandler.ShowAds();

		// Mode flags are cleared on entry so that a later start tap leaves exactly the one it sets
		// at 1; comes_from is only initialised when missing, keeping any stored value.
		PlayerPrefs.SetInt("StartAsJunkmode", 0);
		PlayerPrefs.SetInt("StartAsInversemode", 0);
		if (!PlayerPrefs.HasKey("comes_from")) PlayerPrefs.SetInt("comes_from", 0);

		// A stored last_selected_level brings the selection back to the level the player last left
		// from; on the first visit 0 is stored and activeLevel keeps its default of 0.
		if (!PlayerPrefs.HasKey("last_selected_level")) {
			PlayerPrefs.SetInt("last_selected_level", 0);
		} else {
			activeLevel = PlayerPrefs.GetInt("last_selected_level");
		}

		// Detect if loading HD textures	
		loadHD = LevelProps.IsHD;
		if (loadHD) {
			animName = "rankStar_anim1_menu_HD";
		} else {
			animName = "rankStar_anim1_menu";
		}

		// All lock overlays, hints and best-time badges start hidden; RefreshInfo and LevelLock
		// turn on only the ones the current level needs.
		lockGUI.DisabledStart.enabled = false;
		lockGUI.DisabledJunk.enabled = false;
		lockGUI.DisabledInverse.enabled = false;
		lockGUI.HintLockStart.enabled = false;
		lockGUI.HintLockJunk.enabled = false;
		lockGUI.HintLockInverse.enabled = false;
		// The clicked-hint clip runs at 1.5 times speed; Update plays it when a visible Disabled
		// overlay is tapped.
		lockGUI.HintLockStart.animation["hint_lock_clicked"].speed = 1.5f;
		lockGUI.HintLockJunk.animation["hint_lock_clicked"].speed = 1.5f;
		lockGUI.HintLockInverse.animation["hint_lock_clicked"].speed = 1.5f;
		AutorBeaten.enabled = false;
		BestTime.enabled = false;

		if (LockLevel) {
			lockGUI.LockIsDisabled.enabled = false;
		}
		
		// star count check
		// basic-stars
		if (StarsBasic.Length != 3) {
			// RefreshInfo indexes stars 0 to 2, so each mode needs exactly three star textures;
			// with any other count the scene switches to MainMenu and logs the count it found.
			Application.LoadLevel("MainMenu");
			Debug.LogError("Invalid star count deteced: " + StarsBasic.Length + "/3! - [BASIC-MODE]");
		} else {
			StarsBasic[0].animation[animName].speed = StarsAnimSpeed;
			StarsBasic[1].animation[animName].speed = StarsAnimSpeed;
			StarsBasic[2].animation[animName].speed = StarsAnimSpeed;
			StarsBasic[0].enabled = false;
			StarsBasic[1].enabled = false;
			StarsBasic[2].enabled = false;
		}
		// junk-stars
		if (StarsJunk.Length != 3) {
			Application.LoadLevel("MainMenu");
			Debug.LogError("Invalid star count deteced: " + StarsJunk.Length + "/3! - [JUNK-MODE]");
		} else {
			StarsJunk[0].animation[animName].speed = StarsAnimSpeed;
			StarsJunk[1].animation[animName].speed = StarsAnimSpeed;
			StarsJunk[2].animation[animName].speed = StarsAnimSpeed;
			StarsJunk[0].enabled = false;
			StarsJunk[1].enabled = false;
			StarsJunk[2].enabled = false;
		}
		// hard-stars
		if (StarsInverse.Length != 3) {
			Application.LoadLevel("MainMenu");
			Debug.LogError("Invalid star count deteced: " + StarsInverse.Length + "/3! - [INVERSE-MODE]");
		} else {
			StarsInverse[0].animation[animName].speed = StarsAnimSpeed;
			StarsInverse[1].animation[animName].speed = StarsAnimSpeed;
			StarsInverse[2].animation[animName].speed = StarsAnimSpeed;
			StarsInverse[0].enabled = false;
			StarsInverse[1].enabled = false;
			StarsInverse[2].enabled = false;
		}
		StarsJunk[0].animation[animName].speed = StarsAnimSpeed;
		StarsJunk[1].animation[animName].speed = StarsAnimSpeed;
		StarsJunk[2].animation[animName].speed = StarsAnimSpeed;
		StarsInverse[0].animation[animName].speed = StarsAnimSpeed;
		StarsInverse[1].animation[animName].speed = StarsAnimSpeed;
		StarsInverse[2].animation[animName].speed = StarsAnimSpeed;

		// Passing false only sizes and hides the loading overlay, so the menu opens with it
		// invisible and no scene load starts.
		Loading(false, string.Empty);	// disabled loading

		// RefreshInfo must run after animName is chosen and the star clips are prepared, because
		// it plays those clips by that name.
		RefreshInfo();

		// First condition cycle; every later cycle is started from Update through the swaped flag.
		StartCoroutine(SwapConditionTimes());
	}

	/// <summary>
	/// Each touch in its Began phase is tested against every button in turn rather than as
	/// alternatives, so one touch can trigger more than one overlapping texture; the Escape check
	/// and the coroutine restart run once per frame after the touch loop.
	/// </summary>
	void Update() {
		int finCount = Input.touchCount;
		for (int f = 0; f < finCount; f++) {
			Touch touch = Input.GetTouch(f);

			if (touch.phase == TouchPhase.Began) {
				if (BackButton != null && BackButton.texture != null
					&& BackButton.texture.HitTest(touch.position)) {	// tapped button?
					// comes_from 1 marks the way back to the main menu, while the start buttons
					// store 0; the selected index is saved so Start restores it on the next visit.
					PlayerPrefs.SetInt("comes_from", 1);
					PlayerPrefs.SetInt("last_selected_level", activeLevel);
					if (loadHD)	// load HD
						Loading(true, "MainMenu_HD");
					else	// load SD
						Loading(true, "MainMenu");
				}
			}

			// Stepping is skipped when Stats is empty, because the modulo would divide by zero.
			if (LevelProps.Stats.Length > 0) {
				if (touch.phase == TouchPhase.Began) {
					if (IterateUp != null && IterateUp.texture != null
						&& IterateUp.texture.HitTest(touch.position)) {	// tapped button?
						// Wraps forward, e.g. with 5 levels index 4 becomes (4 + 1) % 5 = 0.
						activeLevel = (activeLevel + 1) % LevelProps.Stats.Length;
						RefreshInfo();
					}
				}
				if (touch.phase == TouchPhase.Began) {
					if (IterateDown != null && IterateDown.texture != null
						&& IterateDown.texture.HitTest(touch.position)) {	// tapped button?
						// C# % keeps the sign of the left operand, so from index 0 with 5 levels
						// (0 - 1) % 5 is -1, and the next line adds 5 to give 4.
						activeLevel = (activeLevel - 1) % LevelProps.Stats.Length;
						if (activeLevel < 0) activeLevel += LevelProps.Stats.Length;
						RefreshInfo();
					}
				}
			}

			// A tap counts only while the texture is enabled, which LevelLock turns off for a
			// locked mode; taps on a locked spot reach the Disabled overlay checks further down
			// instead.
			if (touch.phase == TouchPhase.Began) {
				if (StartLevel != null && StartLevel.texture != null
					&& StartLevel.texture.HitTest(touch.position)
					&& StartLevel.texture.enabled) {		// tapped button?
					PlayerPrefs.SetInt("comes_from", 0);
					PlayerPrefs.SetInt("last_selected_level", activeLevel);
					PlayerPrefs.SetInt("StartAsJunkmode", 0);
					PlayerPrefs.SetInt("StartAsInversemode", 0);
					// A missing FirstStartBasic key marks the first basic start: FirstStartState 1
					// and the track number under ContinueLoadingID are stored and the help scene
					// loads instead of the track. Later taps load the track scene by name, e.g.
					// TrackIdNum 7 loads TrackID_7.
					if (!PlayerPrefs.HasKey("FirstStartBasic")) {
						PlayerPrefs.SetInt("FirstStartState", 1);
						PlayerPrefs.SetInt("ContinueLoadingID", LevelProps.Stats[activeLevel].TrackIdNum);
						PlayerPrefs.SetInt("FirstStartBasic", 1);
						if (loadHD)	// load HD
							Loading(true, "FirstStartHelp_HD");
						else	// load SD
							Loading(true, "FirstStartHelp");
					} else {
						Loading(true, "TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum);
					}
				}
			}
			if (touch.phase == TouchPhase.Began) {
				if (StartJunkmode != null && StartJunkmode.texture != null
					&& StartJunkmode.texture.HitTest(touch.position)
					&& StartJunkmode.texture.enabled) {		// tapped button?
					PlayerPrefs.SetInt("comes_from", 0);
					PlayerPrefs.SetInt("last_selected_level", activeLevel);
					// Junk start sets StartAsJunkmode to 1 and clears the inverse flag, so exactly
					// one mode flag is 1 when the scene loads.
					PlayerPrefs.SetInt("StartAsJunkmode", 1);
					PlayerPrefs.SetInt("StartAsInversemode", 0);
					// Only the presence of FirstStartJunk is tested, so storing 0 marks the first
					// start just as FirstStartBasic's 1 does; FirstStartState 2 identifies this
					// mode.
					if (!PlayerPrefs.HasKey("FirstStartJunk")) {
						PlayerPrefs.SetInt("FirstStartState", 2);
						PlayerPrefs.SetInt("ContinueLoadingID", LevelProps.Stats[activeLevel].TrackIdNum);
						PlayerPrefs.SetInt("FirstStartJunk", 0);
						if (loadHD)	// load HD
							Loading(true, "FirstStartHelp_HD");
						else	// load SD
							Loading(true, "FirstStartHelp");
					} else {
						Loading(true, "TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum);
					}
				}
			}
			if (touch.phase == TouchPhase.Began) {
				if (StartInversemode != null && StartInversemode.texture != null
					&& StartInversemode.texture.HitTest(touch.position)
					&& StartInversemode.texture.enabled) {	// tapped button?
					PlayerPrefs.SetInt("comes_from", 0);
					PlayerPrefs.SetInt("last_selected_level", activeLevel);
					PlayerPrefs.SetInt("StartAsJunkmode", 0);
					PlayerPrefs.SetInt("StartAsInversemode", 1);
					// Same first-start handling for inverse mode, tracked by FirstStartInverse and
					// stored as FirstStartState 3.
					if (!PlayerPrefs.HasKey("FirstStartInverse")) {
						PlayerPrefs.SetInt("FirstStartState", 3);
						PlayerPrefs.SetInt("ContinueLoadingID", LevelProps.Stats[activeLevel].TrackIdNum);
						PlayerPrefs.SetInt("FirstStartInverse", 0);
						if (loadHD)	// load HD
							Loading(true, "FirstStartHelp_HD");
						else	// load SD
							Loading(true, "FirstStartHelp");
					} else {
						Loading(true, "TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum);
					}
				}
			}

			// A tap on a visible Disabled overlay plays its hint clip, but not while that hint's
			// animation is still playing, so repeated taps do not restart it.
			if (touch.phase == TouchPhase.Began) {
				if (lockGUI.DisabledStart.enabled && lockGUI.DisabledStart.HitTest(touch.position)
					&& !lockGUI.HintLockStart.animation.isPlaying) {
					lockGUI.HintLockStart.animation.Play("hint_lock_clicked");
				}
			}
			if (touch.phase == TouchPhase.Began) {
				if (lockGUI.DisabledJunk.enabled && lockGUI.DisabledJunk.HitTest(touch.position)
					&& !lockGUI.HintLockJunk.animation.isPlaying) {
					lockGUI.HintLockJunk.animation.Play("hint_lock_clicked");
				}
			}
			if (touch.phase == TouchPhase.Began) {
				if (lockGUI.DisabledInverse.enabled && lockGUI.DisabledInverse.HitTest(touch.position)
					&& !lockGUI.HintLockInverse.animation.isPlaying) {
					lockGUI.HintLockInverse.animation.Play("hint_lock_clicked");
				}
			}
		}

		// GetKeyUp fires once per key release; the key does the same as BackButton, saving
		// comes_from 1 and the index before loading the main menu.
		if (Input.GetKeyUp(KeyCode.Escape)) {	// back-, home- or hard-button?
			PlayerPrefs.SetInt("comes_from", 1);
			PlayerPrefs.SetInt("last_selected_level", activeLevel);
			if (loadHD)	// load HD
				Loading(true, "MainMenu_HD");
			else	// load SD
				Loading(true, "MainMenu");
		}

		// The flag is cleared before the restart so only one new cycle begins per finished one.
		if (swaped) {
			swaped = false;
			StartCoroutine(SwapConditionTimes());
		}
	}

	/// <summary>
	/// Rewrites every info field for activeLevel from LevelProps.Stats and PlayerPrefs; it runs in
	/// Start and after each index step.
	/// </summary>
	void RefreshInfo() {
		// Shown one-based with two digits, e.g. index 0 shows 01.
		IterateText.text = string.Format("{0:00}", activeLevel + 1);

		// Times are seconds: 75.5 becomes 1 minute, 15 seconds and 500 milliseconds and shows
		// 01:15:500, while 0 or less shows "no time!". These are the basic times, the same page
		// SwapConditionTimes opens with.
		if (LevelProps.Stats[activeLevel].TimeBasicBronze > 0) {
			TimeSpan timeSpan = TimeSpan.FromSeconds(LevelProps.Stats[activeLevel].TimeBasicBronze);
			propertyOut.OutTimeBronze.text = string.Format("{0:00}:{1:00}:{2:000}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
		} else {
			propertyOut.OutTimeBronze.text = "no time!";
		}
		if (LevelProps.Stats[activeLevel].TimeBasicSilver > 0) {
			TimeSpan timeSpan = TimeSpan.FromSeconds(LevelProps.Stats[activeLevel].TimeBasicSilver);
			propertyOut.OutTimeSilver.text = string.Format("{0:00}:{1:00}:{2:000}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
		} else {
			propertyOut.OutTimeSilver.text = "no time!";
		}
		if (LevelProps.Stats[activeLevel].TimeBasicGold > 0) {
			TimeSpan timeSpan = TimeSpan.FromSeconds(LevelProps.Stats[activeLevel].TimeBasicGold);
			propertyOut.OutTimeGold.text = string.Format("{0:00}:{1:00}:{2:000}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
		} else {
			propertyOut.OutTimeGold.text = "no time!";
		}

		if (LevelProps.Stats[activeLevel].AutorTime > 0) {
			TimeSpan autorTimeSpan = TimeSpan.FromSeconds(LevelProps.Stats[activeLevel].AutorTime);
			propertyOut.OutAutorTime.text = string.Format("{0:00}:{1:00}:{2:000}", autorTimeSpan.Minutes, autorTimeSpan.Seconds, autorTimeSpan.Milliseconds);
		} else {
			propertyOut.OutAutorTime.text = "no time!";
		}

		// A stored _playersBestTime wins and is shown with AutorBeaten; otherwise a
		// _playersSuccessTime is shown with BestTime; with neither key the time text and both
		// badges are hidden, so at most one badge is visible.
		if (PlayerPrefs.HasKey("TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "_playersBestTime")) {
			propertyOut.OutPlayersBestTime.enabled = true;
			BestTime.enabled = false;
			AutorBeaten.enabled = true;
			TimeSpan playersTimeSpan = TimeSpan.FromSeconds(PlayerPrefs.GetFloat("TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "_playersBestTime"));
			propertyOut.OutPlayersBestTime.text = string.Format("{0:00}:{1:00}:{2:000}", playersTimeSpan.Minutes, playersTimeSpan.Seconds, playersTimeSpan.Milliseconds);
		} else if (PlayerPrefs.HasKey("TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "_playersSuccessTime")) {
			propertyOut.OutPlayersBestTime.enabled = true;
			AutorBeaten.enabled = false;
			BestTime.enabled = true;
			TimeSpan playersTimeSpan = TimeSpan.FromSeconds(PlayerPrefs.GetFloat("TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "_playersSuccessTime"));
			propertyOut.OutPlayersBestTime.text = string.Format("{0:00}:{1:00}:{2:000}", playersTimeSpan.Minutes, playersTimeSpan.Seconds, playersTimeSpan.Milliseconds);
		} else {
			propertyOut.OutPlayersBestTime.enabled = false;
			AutorBeaten.enabled = false;
			BestTime.enabled = false;
		}

		// Each difficulty value gets its own text colour; the checks are independent, and a value
		// that matches none of them keeps the colour set for the previous level.
		propertyOut.OutDifficulty.text = LevelProps.Stats[activeLevel].difficulty.ToString();
		if (LevelProps.Stats[activeLevel].difficulty == LevelInfo.Difficulty.Undemanding) {	// undemanding
			propertyOut.OutDifficulty.material.color = new Color(0.5f, 0.5f, 0.5f, 1);
		}
		if (LevelProps.Stats[activeLevel].difficulty == LevelInfo.Difficulty.Easy) {	// easy
			propertyOut.OutDifficulty.material.color = new Color(0.60f, 0.85f, 0.30f, 1);
		}
		if (LevelProps.Stats[activeLevel].difficulty == LevelInfo.Difficulty.Moderate) {	// moderate
			propertyOut.OutDifficulty.material.color = new Color(0.9f, 0.9f, 0.9f, 1);
		}
		if (LevelProps.Stats[activeLevel].difficulty == LevelInfo.Difficulty.Challenging) {	// challenging
			propertyOut.OutDifficulty.material.color = new Color(0.95f, 0.80f, 0.05f, 1);
		}
		if (LevelProps.Stats[activeLevel].difficulty == LevelInfo.Difficulty.Hard) {	// hard
			propertyOut.OutDifficulty.material.color = new Color(1, 0.465f, 0, 1);
		}
		if (LevelProps.Stats[activeLevel].difficulty == LevelInfo.Difficulty.VeryHard) {	// very hard
			propertyOut.OutDifficulty.material.color = new Color(1, 0, 0.2f, 1);
		}
		if (LevelProps.Stats[activeLevel].difficulty == LevelInfo.Difficulty.Impossible) {	// impossible
			propertyOut.OutDifficulty.material.color = new Color(0.7f, 0.2f, 0.9f, 1);
		}

		propertyOut.OutTyp.text = LevelProps.Stats[activeLevel].trackTyp.ToString();
		// A round count applies only to Cycle tracks; every other track type shows "none".
		if (LevelProps.Stats[activeLevel].trackTyp == LevelInfo.TrackTyp.Cycle) {
			propertyOut.OutRounds.text = LevelProps.Stats[activeLevel].Rounds.ToString();
		} else {
			propertyOut.OutRounds.text = "none";
		}

		propertyOut.OutConeBronze.text = LevelProps.Stats[activeLevel].ConesBronze.ToString();
		propertyOut.OutConeSilver.text = LevelProps.Stats[activeLevel].ConesSilver.ToString();
		// For example, a stored ConesGold of 5 is displayed as 4.
		propertyOut.OutConeGold.text = (LevelProps.Stats[activeLevel].ConesGold - 1).ToString(); // extra cone is hidden from the presentation

		// Basic mode
		if (PlayerPrefs.HasKey("TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "_hasBasicState")) {
			// The saved star count n from 1 to 3 enables and animates stars 0 to n - 1 and hides
			// the rest, while 0 or a missing key hides all three. A value outside 0 to 3 matches
			// no branch and leaves the stars as the previous level set them.
			currentStateBasic = PlayerPrefs.GetInt("TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "_hasBasicState");

			if (currentStateBasic == 0) {
				StarsBasic[0].enabled = false;
				StarsBasic[1].enabled = false;
				StarsBasic[2].enabled = false;
				Debug.Log("[BASIC-MODE]: No record @ 'TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "' available.");
			}
			if (currentStateBasic == 1) {
				StarsBasic[0].enabled = true;
				StarsBasic[0].animation.Play(animName);
				StarsBasic[1].enabled = false;
				StarsBasic[2].enabled = false;
			}
			if (currentStateBasic == 2) {
				StarsBasic[0].enabled = true;
				StarsBasic[0].animation.Play(animName);
				StarsBasic[1].enabled = true;
				StarsBasic[1].animation.Play(animName);
				StarsBasic[2].enabled = false;
			}
			if (currentStateBasic == 3) {
				StarsBasic[0].enabled = true;
				StarsBasic[0].animation.Play(animName);
				StarsBasic[1].enabled = true;
				StarsBasic[1].animation.Play(animName);
				StarsBasic[2].enabled = true;
				StarsBasic[2].animation.Play(animName);
			}
			Debug.Log("[BASIC-MODE]: Your Score is " + currentStateBasic + "/3 @ 'TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "'.");
		} else {
			StarsBasic[0].enabled = false;
			StarsBasic[1].enabled = false;
			StarsBasic[2].enabled = false;
			Debug.Log("[BASIC-MODE]: No savegame for 'TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "' available!");
		}

		// Junk mode
		if (PlayerPrefs.HasKey("TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "_hasJunkState")) {
			// Junk mode follows the same star rule, keyed by _hasJunkState.
			currentStateJunk = PlayerPrefs.GetInt("TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "_hasJunkState");

			if (currentStateJunk == 0) {
				StarsJunk[0].enabled = false;
				StarsJunk[1].enabled = false;
				StarsJunk[2].enabled = false;
				Debug.Log("[JUNK-MODE]: No record @ 'TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "' available.");
			}
			if (currentStateJunk == 1) {
				StarsJunk[0].enabled = true;
				StarsJunk[0].animation.Play(animName);
				StarsJunk[1].enabled = false;
				StarsJunk[2].enabled = false;
			}
			if (currentStateJunk == 2) {
				StarsJunk[0].enabled = true;
				StarsJunk[0].animation.Play(animName);
				StarsJunk[1].enabled = true;
				StarsJunk[1].animation.Play(animName);
				StarsJunk[2].enabled = false;
			}
			if (currentStateJunk == 3) {
				StarsJunk[0].enabled = true;
				StarsJunk[0].animation.Play(animName);
				StarsJunk[1].enabled = true;
				StarsJunk[1].animation.Play(animName);
				StarsJunk[2].enabled = true;
				StarsJunk[2].animation.Play(animName);
			}
			Debug.Log("[JUNK-MODE]: Your Score is " + currentStateJunk + "/3 @ 'TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "'.");
		} else {
			StarsJunk[0].enabled = false;
			StarsJunk[1].enabled = false;
			StarsJunk[2].enabled = false;
			Debug.Log("[JUNK-MODE]: No savegame for 'TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "' available!");
		}

		// Inverse mode
		if (PlayerPrefs.HasKey("TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "_hasInverseState")) {
			// Inverse mode reads _hasInverseState into currentStateHard and logs under a HARD-MODE
			// tag, with the same star rule.
			currentStateHard = PlayerPrefs.GetInt("TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "_hasInverseState");

			if (currentStateHard == 0) {
				StarsInverse[0].enabled = false;
				StarsInverse[1].enabled = false;
				StarsInverse[2].enabled = false;
				Debug.Log("[HARD-MODE]: No record @ 'TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "' available.");
			}
			if (currentStateHard == 1) {
				StarsInverse[0].enabled = true;
				StarsInverse[0].animation.Play(animName);
				StarsInverse[1].enabled = false;
				StarsInverse[2].enabled = false;
			}
			if (currentStateHard == 2) {
				StarsInverse[0].enabled = true;
				StarsInverse[0].animation.Play(animName);
				StarsInverse[1].enabled = true;
				StarsInverse[1].animation.Play(animName);
				StarsInverse[2].enabled = false;
			}
			if (currentStateHard == 3) {
				StarsInverse[0].enabled = true;
				StarsInverse[0].animation.Play(animName);
				StarsInverse[1].enabled = true;
				StarsInverse[1].animation.Play(animName);
				StarsInverse[2].enabled = true;
				StarsInverse[2].animation.Play(animName);
			}
			Debug.Log("[HARD-MODE]: Your Score is " + currentStateHard + "/3 @ 'TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "'.");
		} else {
			StarsInverse[0].enabled = false;
			StarsInverse[1].enabled = false;
			StarsInverse[2].enabled = false;
			Debug.Log("[HARD-MODE]: No savegame for 'TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "' available!");
		}

		// LevelLock runs last and sets the mode buttons' enabled flags that Update and
		// SwapConditionTimes read afterwards.
		if (LockLevel) {
			LevelLock();
		}
	}

	/// <summary>
	/// Coroutine showing one page of target times per mode: basic always, then junk and overrun
	/// only if their start buttons are enabled when the page is reached. Level data is read again
	/// on every page, so after a level change mid-cycle the next page shows the new level's values.
	/// </summary>
	IEnumerator SwapConditionTimes() {
		propertyOut.OutConditionCaption.text = "Basic Conditions";
		if (LevelProps.Stats[activeLevel].TimeBasicBronze > 0) {
			TimeSpan timeSpan = TimeSpan.FromSeconds(LevelProps.Stats[activeLevel].TimeBasicBronze);
			propertyOut.OutTimeBronze.text = string.Format("{0:00}:{1:00}:{2:000}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
		} else {
			propertyOut.OutTimeBronze.text = "no time!";
		}
		if (LevelProps.Stats[activeLevel].TimeBasicSilver > 0) {
			TimeSpan timeSpan = TimeSpan.FromSeconds(LevelProps.Stats[activeLevel].TimeBasicSilver);
			propertyOut.OutTimeSilver.text = string.Format("{0:00}:{1:00}:{2:000}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
		} else {
			propertyOut.OutTimeSilver.text = "no time!";
		}
		if (LevelProps.Stats[activeLevel].TimeBasicGold > 0) {
			TimeSpan timeSpan = TimeSpan.FromSeconds(LevelProps.Stats[activeLevel].TimeBasicGold);
			propertyOut.OutTimeGold.text = string.Format("{0:00}:{1:00}:{2:000}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
		} else {
			propertyOut.OutTimeGold.text = "no time!";
		}

		// Every page stays up for 3 seconds, so a cycle lasts 9 seconds with both extra modes
		// unlocked and 3 with both locked.
		yield return new WaitForSeconds(3.0f);

		if (StartJunkmode.texture.enabled) {
			Debug.Log("Continue conditions swaping to junkmode.");
			propertyOut.OutConditionCaption.text = "Junk Conditions";
			if (LevelProps.Stats[activeLevel].TimeJunkBronze > 0) {
				TimeSpan timeSpan = TimeSpan.FromSeconds(LevelProps.Stats[activeLevel].TimeJunkBronze);
				propertyOut.OutTimeBronze.text = string.Format("{0:00}:{1:00}:{2:000}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
			} else {
				propertyOut.OutTimeBronze.text = "no time!";
			}
			if (LevelProps.Stats[activeLevel].TimeJunkSilver > 0) {
				TimeSpan timeSpan = TimeSpan.FromSeconds(LevelProps.Stats[activeLevel].TimeJunkSilver);
				propertyOut.OutTimeSilver.text = string.Format("{0:00}:{1:00}:{2:000}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
			} else {
				propertyOut.OutTimeSilver.text = "no time!";
			}
			if (LevelProps.Stats[activeLevel].TimeJunkGold > 0) {
				TimeSpan timeSpan = TimeSpan.FromSeconds(LevelProps.Stats[activeLevel].TimeJunkGold);
				propertyOut.OutTimeGold.text = string.Format("{0:00}:{1:00}:{2:000}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
			} else {
				propertyOut.OutTimeGold.text = "no time!";
			}
			yield return new WaitForSeconds(3.0f);
		}
		// The overrun page uses the TimeOverrun values and is gated by the inverse start button.
		if (StartInversemode.texture.enabled) {
			Debug.Log("Continue conditions swaping to overrun mode.");
			propertyOut.OutConditionCaption.text = "Overrun Conditions";
			if (LevelProps.Stats[activeLevel].TimeOverrunBronze > 0) {
				TimeSpan timeSpan = TimeSpan.FromSeconds(LevelProps.Stats[activeLevel].TimeOverrunBronze);
				propertyOut.OutTimeBronze.text = string.Format("{0:00}:{1:00}:{2:000}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
			} else {
				propertyOut.OutTimeBronze.text = "no time!";
			}
			if (LevelProps.Stats[activeLevel].TimeOverrunSilver > 0) {
				TimeSpan timeSpan = TimeSpan.FromSeconds(LevelProps.Stats[activeLevel].TimeOverrunSilver);
				propertyOut.OutTimeSilver.text = string.Format("{0:00}:{1:00}:{2:000}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
			} else {
				propertyOut.OutTimeSilver.text = "no time!";
			}
			if (LevelProps.Stats[activeLevel].TimeOverrunGold > 0) {
				TimeSpan timeSpan = TimeSpan.FromSeconds(LevelProps.Stats[activeLevel].TimeOverrunGold);
				propertyOut.OutTimeGold.text = string.Format("{0:00}:{1:00}:{2:000}", timeSpan.Minutes, timeSpan.Seconds, timeSpan.Milliseconds);
			} else {
				propertyOut.OutTimeGold.text = "no time!";
			}
			yield return new WaitForSeconds(3.0f);
			Debug.Log("Continue conditions swaping to basic mode.");
		}
		// Update sees this on its next frame and begins a new cycle at the basic page.
		swaped = true;
	}

	/// <summary>
	/// Unlock rules, with PlayerPrefs.GetInt returning 0 for a missing key: at index 1 or above,
	/// Start needs a basic star count above 0 on the track numbered one below this one; Junk needs
	/// at least 2 basic stars here; Inverse needs at least 1 junk star here. At index 0 Start is
	/// always on. E.g. 1 basic star and no junk record enables only Start.
	/// </summary>
	void LevelLock() {
		bool valid;
		if (activeLevel >= 1) {			
			// The key is built from TrackIdNum - 1, e.g. TrackIdNum 4 checks
			// TrackID_3_hasBasicState.
			StartLevel.caption.enabled = valid = PlayerPrefs.GetInt("TrackID_" + (LevelProps.Stats[activeLevel].TrackIdNum - 1) + "_hasBasicState") > 0;
			StartLevel.texture.enabled = valid;
			StartJunkmode.caption.enabled = valid = PlayerPrefs.GetInt("TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "_hasBasicState") > 1;
			StartJunkmode.texture.enabled = valid;
			StartInversemode.caption.enabled = valid = PlayerPrefs.GetInt("TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "_hasJunkState") > 0;
			StartInversemode.texture.enabled = valid;
		} else {
			StartLevel.texture.enabled = true;
			StartLevel.caption.enabled = true;
			StartJunkmode.caption.enabled = valid = PlayerPrefs.GetInt("TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "_hasBasicState") > 1;
			StartJunkmode.texture.enabled = valid;
			StartInversemode.caption.enabled = valid = PlayerPrefs.GetInt("TrackID_" + LevelProps.Stats[activeLevel].TrackIdNum + "_hasJunkState") > 0;
			StartInversemode.texture.enabled = valid;
		}

		// Only the first locked button, in the order Start, Junk, Inverse, gets its overlay and
		// hint animation, and all other hints are hidden; e.g. with Start locked the Junk and
		// Inverse hints stay hidden even if those modes are locked too.
		if (!StartLevel.texture.enabled) {
			lockGUI.DisabledStart.enabled = true;
			lockGUI.HintLockStart.enabled = true;
			lockGUI.HintLockStart.animation.Play("hint_lock");
			lockGUI.DisabledJunk.enabled = false;
			lockGUI.DisabledInverse.enabled = false;
			lockGUI.HintLockJunk.enabled = false;
			lockGUI.HintLockInverse.enabled = false;
		} else if (!StartJunkmode.texture.enabled) {
			lockGUI.DisabledJunk.enabled = true;
			lockGUI.HintLockJunk.enabled = true;
			lockGUI.HintLockJunk.animation.Play("hint_lock");
			lockGUI.DisabledStart.enabled = false;
			lockGUI.DisabledInverse.enabled = false;
			lockGUI.HintLockInverse.enabled = false;
			lockGUI.HintLockStart.enabled = false;
		} else if (!StartInversemode.texture.enabled) {
			lockGUI.DisabledInverse.enabled = true;
			lockGUI.HintLockInverse.enabled = true;
			lockGUI.HintLockInverse.animation.Play("hint_lock");
			lockGUI.DisabledStart.enabled = false;
			lockGUI.DisabledJunk.enabled = false;
			lockGUI.HintLockJunk.enabled = false;
			lockGUI.HintLockStart.enabled = false;
		} else {
			lockGUI.DisabledStart.enabled = false;
			lockGUI.DisabledJunk.enabled = false;
			lockGUI.DisabledInverse.enabled = false;
			lockGUI.HintLockJunk.enabled = false;
			lockGUI.HintLockInverse.enabled = false;
			lockGUI.HintLockStart.enabled = false;
		}
	}

	/// <summary>
	/// The coverage is always sized to the full screen and every overlay part hidden first; with
	/// startLoading true a random tip from LevelProps.LoadingTips is shown, ads are hidden,
	/// coverage and frame appear, and then Application.LoadLevel starts the named scene.
	/// </summary>
	void Loading(bool startLoading, string nameToLoad) {
		loader.coverage.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
		loader.coverage.transform.position = new Vector3(0, 0, 5);	// locate in front of each other GUIs
		loader.coverage.enabled = false;
		loader.frame.enabled = false;
		loader.tip.enabled = false;
		if (startLoading) {
			// Random.Range with int arguments excludes the upper bound, so the index runs from 0
			// to Length - 1.
			int useTip = UnityEngine.Random.Range(0, LevelProps.LoadingTips.Length);
			loader.tip.enabled = true;
			loader.tip.text = LevelProps.LoadingTips[useTip].hint;	// set loading tip
			AdvertisementHandler.HideAds();
			loader.coverage.enabled = true;
			loader.frame.enabled = true;
			Application.LoadLevel(nameToLoad);
		}
	}
}

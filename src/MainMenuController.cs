/*
 * Runs the main menu scene: it checks touches against GUITexture buttons, opens and closes the
 * options and credits overlays, and loads the next scene behind a loading overlay. Start fills in
 * missing PlayerPrefs defaults and then copies them into the private state fields. Update then
 * toggles those fields through Toggle, which writes each change back to PlayerPrefs, and
 * RefreshStats redraws the option overlays from the fields. HideBaseGUI, HideOptionsGUI and
 * Loading only switch the enabled flags of the assigned GUI elements, so every referenced element
 * must be assigned in the inspector.
 */
using System;
using UnityEngine;

public class MainMenuController : MonoBehaviour
{

    /// <summary>
    /// Holds a button's clickable texture and its caption text; HideBaseGUI switches both, but for
    /// some buttons only the texture.
    /// </summary>
    [Serializable]
    public class BaseButton
    {
        public GUITexture texture;
        public GUIText   caption;
    }

    /// <summary>
    /// Each setting has a base texture that is hit-tested and a matching Active texture that is
    /// shown only when the setting's state is 1.
    /// </summary>
    [Serializable]
    public class Options
    {
        public GUITexture background;
        public GUITexture close;
        public GUITexture soundFx;
        public GUITexture soundFxActive;
        public GUITexture soundMusicTrack;
        public GUITexture soundMusicTrackActive;
        public GUITexture soundMusicMenu;
        public GUITexture soundMusicMenuActive;
        public GUITexture steerSize;
        public GUITexture steerSizeActive;
        public GUITexture steerTyp;
        public GUITexture steerTypActive;
    }

    /// <summary>
    /// Holds the loading overlay: a full-screen coverage texture, a frame and a hint text, all
    /// switched by Loading.
    /// </summary>
    [Serializable]
    public class Loader
    {
        public GUITexture frame;
        public GUITexture coverage;
        public GUIText tip;
    }

    public BaseButton                   QuitButton;
    public BaseButton                   StartButton;
    public BaseButton                   OptionsButton;
    public BaseButton                   HelpButton;
    public BaseButton                   CreditsButton;
    public BaseButton                   CreditsDialog;
    public BaseButton                   CreditsDialogQuit;
    public BaseButton                   DonationButton;
    public Options                      OptionsDialog;
    public Loader                       loader;

    /// <summary>
    /// These mirror the PlayerPrefs settings, so a toggle can flip a value in memory without
    /// reading it back from storage; RefreshStats reads them.
    /// </summary>
    private int                         soundFxState;
    private int                         soundMusicTrackState;
    private int                         soundMusicMenuState;
    private int                         steerSizeState;
    private int                         steerTypState;

    public GameObject MusicNode;
    private ContinuousMusicController menuMusicController;

    /// <summary>
    /// Copied once in Start from LevelProps.IsHD; it selects the scene names with the _HD suffix
    /// when loading.
    /// </summary>
    private bool                        loadHD;

    // Use this for initialization
    private void Start ()
    {   
        // Sets the menu to run at normal speed whatever time scale the previous scene left in
        // place.
        if (Time.timeScale != 1.0f)
            Time.timeScale = 1.0f;

        AdvertisementHandler.ShowAds ();

        loadHD = LevelProps.IsHD;

        // Requires MusicNode to carry a ContinuousMusicController; Update writes to it when menu
        // music is toggled.
        menuMusicController = MusicNode.GetComponent<ContinuousMusicController>();

        AudioListener.volume = 1;

        // Each default is written only when its key is missing, so saved choices are kept and the
        // reads at the end of Start always find a key. Sound settings default to on (1), steering
        // settings to 0.
        if (!PlayerPrefs.HasKey("settings_sound_effects"))
            PlayerPrefs.SetInt("settings_sound_effects", 1);
        if (!PlayerPrefs.HasKey("settings_sound_music_menu"))
            PlayerPrefs.SetInt("settings_sound_music_menu", 1);
        if (!PlayerPrefs.HasKey("settings_sound_music"))
            PlayerPrefs.SetInt("settings_sound_music", 1);

        if (!PlayerPrefs.HasKey("settings_steer_size"))
            PlayerPrefs.SetInt("settings_steer_size", 0);
        if (!PlayerPrefs.HasKey("settings_steer_typ"))
            PlayerPrefs.SetInt("settings_steer_typ", 0);

        if (!PlayerPrefs.HasKey("CallHelpState"))
            PlayerPrefs.SetInt("CallHelpState", 0);

        if (CreditsDialog.texture != null)
            CreditsDialog.texture.enabled = false;
        if (CreditsDialogQuit.texture != null)
            CreditsDialogQuit.texture.enabled = false;

        // Hides every options element, the Active overlays included, and shows the base buttons,
        // so the menu starts with only the main buttons visible.
        HideOptionsGUI(true, true);
        HideBaseGUI(false);

        // Passing false only resets the loader: it sizes the coverage to the screen and hides
        // coverage, frame and tip.
        Loading(false, String.Empty);

        // Read after the defaults above, so a first run gets 1 for the sound states and 0 for the
        // steering states.
        soundFxState = PlayerPrefs.GetInt("settings_sound_effects");
        soundMusicTrackState = PlayerPrefs.GetInt("settings_sound_music");
        soundMusicMenuState = PlayerPrefs.GetInt("settings_sound_music_menu");

        steerSizeState = PlayerPrefs.GetInt("settings_steer_size");
        steerTypState = PlayerPrefs.GetInt("settings_steer_typ");
    }

    // Update is called once per frame
    private void Update ()
    {
        //touch input handling
        int touchCount = Input.touchCount;
        // Every touch is tested against every button in turn. A change made earlier in the pass,
        // such as opening options, is already visible to later checks in the same pass, because
        // each check reads the enabled flag at that moment.
        for(int i = 0; i < touchCount; i++)
        {
            Touch touch = Input.GetTouch(i);
            if (touch.phase == TouchPhase.Began)
            {
                // The enabled test makes hidden buttons ignore touches even though their textures
                // still occupy screen area.
                if (QuitButton != null && QuitButton.texture != null && QuitButton.texture.HitTest(touch.position) && QuitButton.texture.enabled)
                {   //check which related button texture is listening, and if the button is enabled
                    PlayerPrefs.SetInt("comes_from", 0);
                    PlayerPrefs.SetFloat ("AudioTimeStamp", 0f);
                    Application.Quit();
                }
                if (StartButton != null && StartButton.texture != null && StartButton.texture.HitTest(touch.position) && StartButton.texture.enabled)
                {   //check which related button texture is listening, and if the button is enabled
                    // The Start path stores 1 in comes_from; the Quit, Help and Escape paths store
                    // 0.
                    PlayerPrefs.SetInt("comes_from", 1);
                    if (loadHD)
                        Loading(true, "SelectMenu_HD");
                    else
                        Loading(true, "SelectMenu");
                }
                if (HelpButton != null && HelpButton.texture != null && HelpButton.texture.HitTest(touch.position) && HelpButton.texture.enabled)
                {   //check which related button texture is listening, and if the button is enabled
                    PlayerPrefs.SetInt("CallHelpState", 0);
                    PlayerPrefs.SetInt("comes_from", 0);
                    if (loadHD)
                        Loading(true, "2_Help_HD");
                    else
                        Loading(true, "2_Help");
                }
                if (DonationButton != null && DonationButton.texture != null && DonationButton.texture.HitTest(touch.position) && DonationButton.texture.enabled)
                {   //check which related button texture is listening, and if the button is enabled
                    Application.OpenURL("http://www.studio.example/support-us/");
                }

                if (OptionsButton != null && OptionsButton.texture != null && OptionsButton.texture.HitTest(touch.position) && OptionsButton.texture.enabled)
                {   //check which related button texture is listening, and if the button is enabled
                    // The options statics and all Active overlays are shown first. RefreshStats
                    // then hides the Active overlays whose state is not 1.
                    HideBaseGUI(true);
                    HideOptionsGUI(false, false);
                    RefreshStats();
                }
                if (OptionsDialog.soundFx != null && OptionsDialog.soundFx.texture != null && OptionsDialog.soundFx.HitTest(touch.position) && OptionsDialog.soundFx.enabled)
                {   //check which related button texture is listening, and if the button is enabled
                    Toggle(ref soundFxState, "settings_sound_effects");
                    RefreshStats();
                }
                if (OptionsDialog.soundMusicTrack != null && OptionsDialog.soundMusicTrack.texture != null && OptionsDialog.soundMusicTrack.HitTest(touch.position) && OptionsDialog.soundMusicTrack.enabled)
                {   //check which related button texture is listening, and if the button is enabled
                    Toggle(ref soundMusicTrackState, "settings_sound_music");
                    RefreshStats();
                }
                if (OptionsDialog.soundMusicMenu != null && OptionsDialog.soundMusicMenu.texture != null && OptionsDialog.soundMusicMenu.HitTest(touch.position) && OptionsDialog.soundMusicMenu.enabled)
                {   //check which related button texture is listening, and if the button is enabled
                    // After the flip, the music controller's initCheck flag is raised so it can
                    // react to the new setting.
                    Toggle(ref soundMusicMenuState, "settings_sound_music_menu");
                    //refresh music
                    menuMusicController.initCheck = true;

                    RefreshStats();
                }
                if (OptionsDialog.steerSize != null && OptionsDialog.steerSize.texture != null && OptionsDialog.steerSize.HitTest(touch.position) && OptionsDialog.steerSize.enabled)
                {   //check which related button texture is listening, and if the button is enabled
                    Toggle(ref steerSizeState, "settings_steer_size");
                    RefreshStats();
                }
                if (OptionsDialog.steerTyp != null && OptionsDialog.steerTyp.texture != null && OptionsDialog.steerTyp.HitTest(touch.position) && OptionsDialog.steerTyp.enabled)
                {   //check which related button texture is listening, and if the button is enabled
                    Toggle(ref steerTypState, "settings_steer_typ");
                    RefreshStats();
                }
                if (OptionsDialog.close != null && OptionsDialog.close.texture != null && OptionsDialog.close.HitTest(touch.position) && OptionsDialog.close.enabled)
                {   //check which related button texture is listening, and if the button is enabled
                    // Hides the options statics and overlays and shows the base buttons again, the
                    // same state Start sets up.
                    HideBaseGUI(false);
                    HideOptionsGUI(true, true);
                }
            }
            // Check credits dialog
            if(!CreditsDialog.texture.enabled && touch.phase == TouchPhase.Began)
            {   // not enabled but button pressed
                if (CreditsButton != null && CreditsButton.texture != null && CreditsButton.texture.HitTest(touch.position) && CreditsButton.texture.enabled)
                {   //check which related button texture is listening, and if the button is enabled
                    HideBaseGUI(true);
                    // Showing the dialog and its quit texture together keeps the enabled check at
                    // the close branch true while the dialog is open.
                    CreditsDialog.texture.enabled = true;
                    CreditsDialogQuit.texture.enabled = true;
                }
            }
            if(CreditsDialog.texture.enabled && touch.phase == TouchPhase.Ended)
            {   // enabled but not button pressed
                if (CreditsDialogQuit != null && CreditsDialogQuit.texture != null && CreditsDialogQuit.texture.HitTest(touch.position) && CreditsDialogQuit.texture.enabled)
                {   //check which related button texture is listening, and if the button is enabled
                    CreditsDialog.texture.enabled = false;
                    CreditsDialogQuit.texture.enabled = false;
                    HideBaseGUI(false);
                }
            }
        }

        //noninal input handling
        if (Input.GetKeyUp(KeyCode.Escape))
        {   //only quit on game exit
            PlayerPrefs.SetInt("comes_from", 0);
            PlayerPrefs.SetFloat ("AudioTimeStamp", 0f);
            Application.Quit ();
        }
    }

    // Toggle the int value and write it under the key
    private void Toggle(ref int keyValue, string keyString)
    {
        // Only 1 maps to 0 and every other value maps to 1. For example 1 becomes 0, 0 becomes 1,
        // and an unexpected stored 2 becomes 1.
        keyValue = keyValue == 1 ? 0 : 1;
        PlayerPrefs.SetInt(keyString, keyValue);
    }

    /// <summary>
    /// Shows each Active overlay only for a state equal to 1, so it must run after any Toggle to
    /// keep the overlays in line with the stored values.
    /// </summary>
    private void RefreshStats()
    {
        OptionsDialog.soundFxActive.enabled = soundFxState == 1 ? true : false;
        OptionsDialog.soundMusicTrackActive.enabled = soundMusicTrackState == 1 ? true : false;
        OptionsDialog.soundMusicMenuActive.enabled = soundMusicMenuState == 1 ? true : false;

        OptionsDialog.steerSizeActive.enabled = steerSizeState == 1 ? true : false;
        OptionsDialog.steerTypActive.enabled = steerTypState == 1 ? true : false;
    }

    ///
    /// UI Handling
    /// 
    private void HideBaseGUI(bool hideAll)
    {
        // Switches the Start, Help, Options, Credits and Quit textures, and only the Start,
        // Options and Credits captions; the donation button is not touched here.
        StartButton.texture.enabled = !hideAll;
        StartButton.caption.enabled = !hideAll;

        HelpButton.texture.enabled = !hideAll;

        OptionsButton.texture.enabled = !hideAll;
        OptionsButton.caption.enabled = !hideAll;

        CreditsButton.texture.enabled = !hideAll;
        CreditsButton.caption.enabled = !hideAll;

        QuitButton.texture.enabled = !hideAll;
    }

    /// <summary>
    /// The two flags are separate because opening options shows the statics and then lets
    /// RefreshStats decide each overlay, while closing hides both groups.
    /// </summary>
    private void HideOptionsGUI(bool hideStatics, bool hideDynamics)
    {
        OptionsDialog.background.enabled = !hideStatics;
        OptionsDialog.close.enabled = !hideStatics;

        OptionsDialog.soundFx.enabled = !hideStatics;
        OptionsDialog.soundMusicTrack.enabled = !hideStatics;
        OptionsDialog.soundMusicMenu.enabled = !hideStatics;

        OptionsDialog.steerSize.enabled = !hideStatics;
        OptionsDialog.steerTyp.enabled = !hideStatics;

        OptionsDialog.soundFxActive.enabled = !hideDynamics;
        OptionsDialog.soundMusicTrackActive.enabled = !hideDynamics;
        OptionsDialog.soundMusicMenuActive.enabled = !hideDynamics;

        OptionsDialog.steerSizeActive.enabled = !hideDynamics;
        OptionsDialog.steerTypActive.enabled= !hideDynamics;
    }

    private void Loading(bool startLoading, string nameToLoad)
    {
        // The coverage is resized to the current screen on every call. The z value of 5 sets its
        // drawing order among the GUI elements.
        loader.coverage.pixelInset = new Rect (0, 0, Screen.width, Screen.height);
        loader.coverage.transform.position =  new Vector3 (0,0,5.0f);
        loader.coverage.enabled = false;
        loader.frame.enabled = false;
        loader.tip.enabled = false;

        if (startLoading)
        {
            // Random.Range with int arguments excludes the upper bound, so the index runs from 0
            // to Length minus 1.
            int loadingIndex = UnityEngine.Random.Range(0, LevelProps.LoadingTips.Length);
            loader.tip.enabled = true;
            loader.tip.text = LevelProps.LoadingTips[loadingIndex].hint;

            // The overlay and tip are enabled before LoadLevel so they are on screen while the
            // scene changes.
            loader.coverage.enabled = true;
            loader.frame.enabled = true;
            Application.LoadLevel(nameToLoad);
        }
    }
}

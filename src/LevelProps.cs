/*
 * Holds the game's fixed per-track table and loading hints as static arrays, plus a cached check
 * for high-resolution screens. The Stats table is indexed from 0, while each entry carries its own
 * track ID starting at 1. The save and display code build their preference keys from that ID. IsHD
 * reads the screen size only on its first access and returns the same answer for the rest of the
 * run, so CheckHD and any other caller always agree even if the window is later resized.
 */
using UnityEngine;

/// <summary>
/// Because everything here is static, it is shared by every scene and survives scene loads. Nothing
/// resets the arrays or the cached flag while the app runs. The fields are public, so any script
/// can change an entry for the rest of the session. The largest time anywhere in the table is track
/// 27's overrun bronze of 600 seconds, so every stored limit fits the minutes:seconds:milliseconds
/// readout that ShowStatistics uses.
/// </summary>
public static class LevelProps
{
    #region Variables

        /// <summary>
        /// One entry per track, in play order: index i holds TrackIdNum i + 1, for IDs 1 to 27.
        /// ShowStatistics turns a menu index into a track ID through this array. Reordering entries
        /// therefore moves saved times to other menu slots, and an index outside 0 to 26 throws
        /// IndexOutOfRangeException. Fields left out keep their defaults: OneWay, Undemanding and
        /// Rounds 0. Only the Cycle tracks 5, 10, 15, 18, 20, 22 and 25 set Rounds, from 2 to 4.
        /// Tracks 14 and 21 are Jump, and tracks 17 and 27 are Labyrinth.
        /// </summary>
        public static LevelInfo[] Stats =
        {
            // Level 1
            new LevelInfo
            {
                // Every entry keeps gold below silver below bronze within each mode, and its cone
                // limits rise the same way. For track 1, the basic times are 5.835, 6.391 and 20,
                // the cones are 1, 3 and 6, and AutorTime is 5.710. No order holds across modes.
                // Here, junk gold 5.780 is below basic gold 5.835, while track 7's overrun gold of
                // 38.952 is far above its basic gold of 22.205. This ID must match the
                // LevelController.TrackID that SaveStatistics builds keys from, such as
                // TrackID_1_statisticsBestJunkGold.
                TrackIdNum = 1,
                TimeBasicGold = 5.835f,
                TimeBasicSilver = 6.391f,
                TimeBasicBronze = 20f,
                TimeJunkGold = 5.780f,
                TimeJunkSilver = 5.967f,
                TimeJunkBronze = 15f,
                TimeOverrunGold = 6.898f,
                TimeOverrunSilver = 7.168f,
                TimeOverrunBronze = 9f,
                ConesGold = 1,
                ConesSilver = 3,
                ConesBronze = 6,
                AutorTime = 5.710f                               
            },
            // Level 2
            new LevelInfo
            {
                TrackIdNum = 2,
                difficulty = LevelInfo.Difficulty.Easy,
                TimeBasicGold = 7.279f,
                TimeBasicSilver = 8.019f,
                TimeBasicBronze = 25f,
                TimeJunkGold = 7.330f,
                TimeJunkSilver = 7.650f,
                TimeJunkBronze = 20f,
                TimeOverrunGold = 8.804f,
                TimeOverrunSilver = 9.185f,
                TimeOverrunBronze = 11f,
                ConesGold = 1,
                ConesSilver = 3,
                ConesBronze = 6,
                AutorTime = 6.951f
            },
            // Level 3
            new LevelInfo
            {
                TrackIdNum = 3,
                difficulty = LevelInfo.Difficulty.Moderate,
                TimeBasicGold = 13.732f,
                TimeBasicSilver = 14.556f,
                TimeBasicBronze = 35f,
                TimeJunkGold = 13.805f,
                TimeJunkSilver = 14.715f,
                TimeJunkBronze = 30f,
                TimeOverrunGold = 14.931f,
                TimeOverrunSilver = 15.812f,
                TimeOverrunBronze = 18f,
                ConesGold = 1,
                ConesSilver = 3,
                ConesBronze = 6,
                AutorTime = 12.955f
            },
            // Level 4
            new LevelInfo
            {
                TrackIdNum = 4,
                difficulty =  LevelInfo.Difficulty.Challenging,
                TimeBasicGold = 15.983f,
                TimeBasicSilver = 16.715f,
                TimeBasicBronze = 40f,
                TimeJunkGold = 16.834f,
                TimeJunkSilver =  17.556f,
                TimeJunkBronze = 35f,
                TimeOverrunGold = 17.906f,
                TimeOverrunSilver = 18.458f,
                TimeOverrunBronze = 21f,
                ConesGold = 1,
                ConesSilver = 3,
                ConesBronze = 6,
                AutorTime = 15.726f
            },
            // Level 5
            new LevelInfo
            {
                TrackIdNum = 5,
                trackTyp = LevelInfo.TrackTyp.Cycle,
                difficulty = LevelInfo.Difficulty.Easy,
                Rounds = 2,
                TimeBasicGold = 61.968f,
                TimeBasicSilver = 76.303f,
                TimeBasicBronze = 300f,
                TimeJunkGold = 69.025f,
                TimeJunkSilver = 80.620f,
                TimeJunkBronze = 250f,
                TimeOverrunGold = 65.793f,
                TimeOverrunSilver = 74.303f,
                TimeOverrunBronze = 85f,
                ConesGold = 1,
                ConesSilver = 5,
                ConesBronze = 10,
                AutorTime = 59.868f
            },
            // Level 6
            new LevelInfo
            {
                TrackIdNum = 6,
                difficulty = LevelInfo.Difficulty.Moderate,
                TimeBasicGold = 25.468f,
                TimeBasicSilver = 26.761f,
                TimeBasicBronze = 50f,
                TimeJunkGold = 27.345f,
                TimeJunkSilver = 28.821f,
                TimeJunkBronze = 45f,
                TimeOverrunGold = 28.907f,
                TimeOverrunSilver = 32.092f,
                TimeOverrunBronze = 35f,
                ConesGold = 1,
                ConesSilver = 3,
                ConesBronze = 6,
                AutorTime = 24.784f
            },
			// Level 7
            new LevelInfo
            {
                TrackIdNum = 7,
                difficulty = LevelInfo.Difficulty.Moderate,
                TimeBasicGold = 22.205f,
                TimeBasicSilver = 23.971f,
                TimeBasicBronze = 50f,
                TimeJunkGold = 22.615f,
                TimeJunkSilver = 23.995f,
                TimeJunkBronze = 45f,
                TimeOverrunGold = 38.952f,
                TimeOverrunSilver = 46.435f,
                TimeOverrunBronze = 49f,
                ConesGold = 1,
                ConesSilver = 3,
                ConesBronze = 6,
                AutorTime = 21.038f
            },
			// Level 8
            new LevelInfo
            {
                TrackIdNum = 8,
                difficulty = LevelInfo.Difficulty.Challenging,
                TimeBasicGold = 26.273f,
                TimeBasicSilver = 27.801f,
                TimeBasicBronze = 55f,
                TimeJunkGold = 26.791f,
                TimeJunkSilver = 27.907f,
                TimeJunkBronze = 50f,
                TimeOverrunGold = 26.470f,
                TimeOverrunSilver = 32.112f,
                TimeOverrunBronze = 38f,
                ConesGold = 1,
                ConesSilver = 3,
                ConesBronze = 6,
                AutorTime = 24.359f
            },
			// Level 9
            new LevelInfo
            {
                TrackIdNum = 9,
                difficulty = LevelInfo.Difficulty.Hard,
                TimeBasicGold = 24.486f,
                TimeBasicSilver = 25.714f,
                TimeBasicBronze = 50f,
                TimeJunkGold = 25.297f,
                TimeJunkSilver = 27.861f,
                TimeJunkBronze = 45f,
                TimeOverrunGold = 27.155f,
                TimeOverrunSilver = 29.276f,
                TimeOverrunBronze = 35f,
                ConesGold = 1,
                ConesSilver = 3,
                ConesBronze = 6,
                AutorTime = 23.820f
            },
			// Level 10
            new LevelInfo
            {
                TrackIdNum = 10,
                trackTyp = LevelInfo.TrackTyp.Cycle,
                difficulty = LevelInfo.Difficulty.Challenging,
                Rounds = 3,
                TimeBasicGold = 148.631f,
                TimeBasicSilver = 204.950f,
                TimeBasicBronze = 300f,
                TimeJunkGold = 172.303f,
                TimeJunkSilver = 192.150f,
                TimeJunkBronze = 250f,
                TimeOverrunGold = 169.910f,
                TimeOverrunSilver = 179.427f,
                TimeOverrunBronze = 235f,
                ConesGold = 2,
                ConesSilver = 5,
                ConesBronze = 9,
                AutorTime = 145.632f
            },
            // Level 11
            new LevelInfo
            {
                TrackIdNum = 11,
                difficulty = LevelInfo.Difficulty.Challenging,
                TimeBasicGold = 35.214f,
                TimeBasicSilver = 36.508f,
                TimeBasicBronze = 60f,
                TimeJunkGold = 38.051f,
                TimeJunkSilver = 39.125f,
                TimeJunkBronze = 55f,
                TimeOverrunGold = 36.004f,
                TimeOverrunSilver = 40.468f,
                TimeOverrunBronze = 45f,
                ConesGold = 1,
                ConesSilver = 3,
                ConesBronze = 6,
                AutorTime = 33.989f
            },
			// Level 12
            new LevelInfo
            {
                TrackIdNum = 12,
                difficulty = LevelInfo.Difficulty.Hard,
                TimeBasicGold = 42.380f,
                TimeBasicSilver = 43.989f,
                TimeBasicBronze = 80f,
                TimeJunkGold = 45.454f,
                TimeJunkSilver = 48.112f,
                TimeJunkBronze = 65f,
                TimeOverrunGold = 50.147f,
                TimeOverrunSilver = 54.629f,
                TimeOverrunBronze = 62f,
                ConesGold = 1,
                ConesSilver = 3,
                ConesBronze = 6,
                AutorTime = 40.789f
            },
			// Level 13
            new LevelInfo
            {
                TrackIdNum = 13,
                difficulty = LevelInfo.Difficulty.Challenging,
                TimeBasicGold = 62.499f,
                TimeBasicSilver = 64.701f,
                TimeBasicBronze = 120f,
                TimeJunkGold = 72.851f,
                TimeJunkSilver = 78.651f,
                TimeJunkBronze = 105f,
                TimeOverrunGold = 63.801f,
                TimeOverrunSilver = 68.990f,
                TimeOverrunBronze = 75f,
                ConesGold = 1,
                ConesSilver = 3,
                ConesBronze = 6,
                AutorTime = 58.812f
            },
			// Level 14
            new LevelInfo
            {
                TrackIdNum = 14,
                trackTyp = LevelInfo.TrackTyp.Jump,
                difficulty = LevelInfo.Difficulty.Hard,
                TimeBasicGold = 49.965f,
                TimeBasicSilver = 51.756f,
                TimeBasicBronze = 100f,
                TimeJunkGold = 52.141f,
                TimeJunkSilver = 54.152f,
                TimeJunkBronze = 75f,
                TimeOverrunGold = 58.235f,
                TimeOverrunSilver = 60.001f,
                TimeOverrunBronze = 65f,
                ConesGold = 1,
                ConesSilver = 3,
                ConesBronze = 6,
                AutorTime = 47.249f
            },
			// Level 15
            new LevelInfo
            {
                TrackIdNum = 15,
                trackTyp = LevelInfo.TrackTyp.Cycle,
                difficulty = LevelInfo.Difficulty.Challenging,
                Rounds = 2,
                TimeBasicGold = 125.470f,
                TimeBasicSilver = 145.872f,
                TimeBasicBronze = 250f,
                TimeJunkGold = 138.988f,
                TimeJunkSilver = 151.556f,
                TimeJunkBronze = 265f,
                TimeOverrunGold = 139.393f,
                TimeOverrunSilver = 148.841f,
                TimeOverrunBronze = 200f,
                ConesGold = 2,
                ConesSilver = 4,
                ConesBronze = 9,
                AutorTime = 122.090f
            },
            // Level 16
            new LevelInfo
            {
                TrackIdNum = 16,
                difficulty = LevelInfo.Difficulty.VeryHard,
                TimeBasicGold = 44.873f,
                TimeBasicSilver = 48.556f,
                TimeBasicBronze = 55f,
                TimeJunkGold = 59.546f,
                TimeJunkSilver = 62.667f,
                TimeJunkBronze = 95f,
                TimeOverrunGold = 45.611f,
                TimeOverrunSilver = 49.121f,
                TimeOverrunBronze = 55f,
                ConesGold = 1,
                ConesSilver = 3,
                ConesBronze = 6,
                AutorTime = 44.073f
            },
			// Level 17
            new LevelInfo
            {
                TrackIdNum = 17,
                trackTyp = LevelInfo.TrackTyp.Labyrinth,
                difficulty = LevelInfo.Difficulty.Impossible,
                TimeBasicGold = 78.460f,
                TimeBasicSilver = 80.191f,
                TimeBasicBronze = 185f,
                TimeJunkGold = 83.875f,
                TimeJunkSilver = 87.515f,
                TimeJunkBronze = 180f,
                TimeOverrunGold = 132.521f,
                TimeOverrunSilver = 147.501f,
                TimeOverrunBronze = 200f,
                ConesGold = 1,
                ConesSilver = 3,
                ConesBronze = 6,
                AutorTime = 75.934f
            },
			// Level 18
            new LevelInfo
            {
                TrackIdNum = 18,
                trackTyp = LevelInfo.TrackTyp.Cycle,
                difficulty = LevelInfo.Difficulty.Challenging,
                Rounds = 4,
                TimeBasicGold = 55.251f,
                TimeBasicSilver = 58.754f,
                TimeBasicBronze = 95f,
                TimeJunkGold = 67.339f,
                TimeJunkSilver = 71.151f,
                TimeJunkBronze = 170f,
                TimeOverrunGold = 59.667f,
                TimeOverrunSilver = 65.001f,
                TimeOverrunBronze = 80f,
                ConesGold = 2,
                ConesSilver = 5,
                ConesBronze = 8,
                AutorTime = 53.703f
            },
			// Level 19
            new LevelInfo
            {
                TrackIdNum = 19,
                difficulty = LevelInfo.Difficulty.Challenging,
                TimeBasicGold = 35.150f,
                TimeBasicSilver = 37.995f,
                TimeBasicBronze = 55f,
                TimeJunkGold = 40.885f,
                TimeJunkSilver = 44.912f, 
                TimeJunkBronze = 75f,
                TimeOverrunGold = 37.998f,
                TimeOverrunSilver = 39.212f,
                TimeOverrunBronze = 45f,
                ConesGold = 1,
                ConesSilver = 5,
                ConesBronze = 8,
                AutorTime = 33.988f
            },
			// Level 20
            new LevelInfo
            {
                TrackIdNum = 20,
                trackTyp = LevelInfo.TrackTyp.Cycle,
                difficulty = LevelInfo.Difficulty.Impossible,
                Rounds = 2,
                TimeBasicGold = 120.059f,
                TimeBasicSilver = 124.123f,
                TimeBasicBronze = 180f,
                TimeJunkGold = 139.580f,
                TimeJunkSilver = 144.184f,
                TimeJunkBronze = 180f,
                TimeOverrunGold = 121.058f,
                TimeOverrunSilver = 125.823f,
                TimeOverrunBronze = 140f,
                ConesGold = 3,
                ConesSilver = 5,
                ConesBronze = 12,
                AutorTime = 117.143f
            },
            // Level 21
            new LevelInfo
            {
                TrackIdNum = 21,
                trackTyp = LevelInfo.TrackTyp.Jump,
                difficulty = LevelInfo.Difficulty.Challenging,
                TimeBasicGold = 76.814f,
                TimeBasicSilver = 82.551f,
                TimeBasicBronze = 160f,
                TimeJunkGold = 87.179f,
                TimeJunkSilver =95.442f,
                TimeJunkBronze = 180f,
                TimeOverrunGold = 80.889f,
                TimeOverrunSilver = 87.941f,
                TimeOverrunBronze = 95f,
                ConesGold = 2,
                ConesSilver = 5,
                ConesBronze = 10,
                AutorTime = 71.578f
            },
			// Level 22
            new LevelInfo
            {
                TrackIdNum = 22,
                trackTyp = LevelInfo.TrackTyp.Cycle,
                difficulty = LevelInfo.Difficulty.Moderate,
                Rounds = 4,
                TimeBasicGold = 108.879f,
                TimeBasicSilver = 114.035f,
                TimeBasicBronze = 180f,
                TimeJunkGold = 121.334f,
                TimeJunkSilver = 135.597f,
                TimeJunkBronze = 190f,
                TimeOverrunGold = 118.493f,
                TimeOverrunSilver = 124.118f,
                TimeOverrunBronze = 145f,
                ConesGold = 3,
                ConesSilver = 6,
                ConesBronze = 12,
                AutorTime = 106.665f
            },
			// Level 23
            new LevelInfo
            {
                TrackIdNum = 23,
                difficulty = LevelInfo.Difficulty.Hard,
                TimeBasicGold = 64.826f,
                TimeBasicSilver = 69.171f,
                TimeBasicBronze = 120f,
                TimeJunkGold = 70.517f,
                TimeJunkSilver = 78.834f,
                TimeJunkBronze = 150f,
                TimeOverrunGold = 66.126f,
                TimeOverrunSilver = 69.241f,
                TimeOverrunBronze = 90f,
                ConesGold = 2,
                ConesSilver = 5,
                ConesBronze = 10,
                AutorTime = 60.598f
            },
			// Level 24
            new LevelInfo
            {
                TrackIdNum = 24,
                difficulty = LevelInfo.Difficulty.Challenging,
                TimeBasicGold = 14.729f,
                TimeBasicSilver = 16.115f,
                TimeBasicBronze = 30f,
                TimeJunkGold = 16.198f,
                TimeJunkSilver = 18.246f,
                TimeJunkBronze = 35f,
                TimeOverrunGold = 15.611f,
                TimeOverrunSilver = 17.102f,
                TimeOverrunBronze = 20f,
                ConesGold = 1,
                ConesSilver = 4,
                ConesBronze = 7,
                AutorTime = 14.005f
            },
			// Level 25
            new LevelInfo
            {
                TrackIdNum = 25,
                trackTyp = LevelInfo.TrackTyp.Cycle,
                difficulty = LevelInfo.Difficulty.VeryHard,
                Rounds = 2,
                TimeBasicGold = 91.132f,
                TimeBasicSilver = 96.781f,
                TimeBasicBronze = 160f,
                TimeJunkGold = 97.941f,
                TimeJunkSilver = 104.408f,
                TimeJunkBronze = 180f,
                TimeOverrunGold = 93.149f,
                TimeOverrunSilver = 96.874f,
                TimeOverrunBronze = 120f,
                ConesGold = 3,
                ConesSilver = 5,
                ConesBronze = 12,
                AutorTime = 87.345f
            },
			// Level 26
            new LevelInfo
            {
                TrackIdNum = 26,
                difficulty = LevelInfo.Difficulty.Hard,
                TimeBasicGold = 71.443f,
                TimeBasicSilver = 75.981f,
                TimeBasicBronze = 120f,
                TimeJunkGold = 90.602f,
                TimeJunkSilver = 101.011f,
                TimeJunkBronze = 160f,
                TimeOverrunGold = 71.692f,
                TimeOverrunSilver = 76.776f,
                TimeOverrunBronze = 90f,
                ConesGold = 3,
                ConesSilver = 5,
                ConesBronze = 12,
                AutorTime = 66.336f
            },
			// Level 27
            new LevelInfo
            {
                TrackIdNum = 27,
                trackTyp = LevelInfo.TrackTyp.Labyrinth,
                difficulty = LevelInfo.Difficulty.Impossible,
                TimeBasicGold = 104.629f,
                TimeBasicSilver = 116.005f,
                TimeBasicBronze = 480f,
                TimeJunkGold = 114.537f,
                TimeJunkSilver = 124.821f,
                TimeJunkBronze = 250f,
                TimeOverrunGold = 234.41f,
                TimeOverrunSilver = 251.521f,
                TimeOverrunBronze = 600f,
                ConesGold = 1,
                ConesSilver = 4,
                ConesBronze = 7,
                AutorTime = 101.085f
            }
        };

        /// <summary>
        /// Holds twenty-one hints, with several texts repeated. The author-record, steering-tap,
        /// crash and cone hints each appear three times, so together they fill 12 of the 21 slots.
        /// Any uniform pick by index shows each of them three times as often as a hint that appears
        /// once. Each embedded line break starts a new text line wherever the hint is drawn, which
        /// is how the longer hints are split into two or three lines. Adding or removing a copy
        /// changes both the array length and how often that hint comes up.
        /// </summary>
        public static LoadTip[] LoadingTips =
        {
            new LoadTip { hint = "Tip: Sometimes it is helpful to let the car roll instead \n of using the brakes." },
            new LoadTip { hint = "Tip: Beat the author record time!" },
            new LoadTip { hint = "Tip: Beat the author record time!" },
            new LoadTip { hint = "Tip: Beat the author record time!" },
            new LoadTip { hint = "Tip: If the steering buttons are too small, then you can \n activate 'Tablet-sized buttons' in the options menu." },
            new LoadTip { hint = "Tip: You can disable the music played in the menu \n and in-game separately." },
            new LoadTip { hint = "Tip: Study dynamic obstacles!" },
            new LoadTip { hint = "Tip: If you are targeting a three-star rating, \n you have to drive the track without hitting \n any cones and never crash into obstacles." },
            new LoadTip { hint = "Tip: If the Basic mode is too easy for you, \n try to master the Junk mode." },
            new LoadTip { hint = "Tip: In Overrun mode you have to smash toilets." },
            new LoadTip { hint = "Tip: Don't worry about getting a three-star rating. \n This game really needs a lot of practice." },
            new LoadTip { hint = "Tip: In Junk mode you can turn over \n if you overuse the brakes." },
            new LoadTip { hint = "Tip: Tapping the steering buttons rather \n then pressing them helps in many cases." },
            new LoadTip { hint = "Tip: Tapping the steering buttons rather \n then pressing them helps in many cases." },
            new LoadTip { hint = "Tip: Tapping the steering buttons rather \n then pressing them helps in many cases." },
            new LoadTip { hint = "Tip: If the game crashes try to restart your device \n or free some memory." },
            new LoadTip { hint = "Tip: If the game crashes try to restart your device \n or free some memory." },
            new LoadTip { hint = "Tip: If the game crashes try to restart your device \n or free some memory." },
            new LoadTip { hint = "Tip: Beware of hitting too many cones!" },
            new LoadTip { hint = "Tip: Beware of hitting too many cones!" },
            new LoadTip { hint = "Tip: Beware of hitting too many cones!" }
        };

    #endregion

    #region Functions

        /// <summary>
        /// Null means the screen has not been measured yet; a plain bool could not tell that apart
        /// from a measured false. Because the field is static, the screen is measured at most once
        /// per run and the result is shared by every caller.
        /// </summary>
        private static bool? isHD;
        /// <summary>
        /// True when the screen's longer side is at least 1600 pixels of the current resolution.
        /// CheckHD removes its object at start whenever this is false, so objects that carry
        /// CheckHD only stay on larger screens.
        /// </summary>
        public static bool IsHD
        {
            // There is no setter, so nothing outside this class can clear the cached answer to
            // force a new measurement.
            get
            {
                // Only the first read queries Screen. Every later read goes straight to the
                // return, which keeps the getter cheap even if it is called every frame.
                if (!isHD.HasValue)
                {
                    // Taking the larger side makes orientation irrelevant. A 2048 x 1536 landscape
                    // screen and a 1536 x 2048 portrait screen both give 2048 and so true. A 1280
                    // x 800 screen gives 1280 and false. Exactly 1600 counts as HD because the
                    // test is >=. The answer reflects the size at the moment of the first read, so
                    // a later resolution change does not alter it.
                    isHD =
                        Mathf.Max(Screen.width, Screen.height) >= 1600;
                }
                // The branch above always assigns isHD when it is empty, so HasValue is true here
                // and .Value cannot throw InvalidOperationException.
                return isHD.Value;
            }
        }

    #endregion Functions
}

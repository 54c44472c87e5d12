/// <summary>
/// A plain data record for one track. It holds the track's ID, layout kind, difficulty and lap
/// count. For each of the modes Basic, Junk and Overrun it holds a gold, silver and bronze time
/// limit. It also holds three cone limits and AutorTime.
/// </summary>
public class LevelInfo
{
    public enum TrackTyp
    {
        OneWay,
        Cycle,
        Jump,
        Labyrinth
    }

    public enum Difficulty
    {
        Undemanding,
        Easy,
        Moderate,
        Challenging,
        Hard,
        VeryHard,
        Impossible,
    }

    public int TrackIdNum;
    public TrackTyp trackTyp;
    public Difficulty difficulty;
    /// <summary>
    /// In the table, only Cycle tracks set this. Every other track keeps the default of 0.
    /// </summary>
    public int Rounds;
    public float TimeBasicGold;
    public float TimeBasicSilver;
    public float TimeBasicBronze;
    public float TimeJunkGold;
    public float TimeJunkSilver;
    public float TimeJunkBronze;
    public float TimeOverrunGold;
    public float TimeOverrunSilver;
    public float TimeOverrunBronze;
    public int ConesGold;
    public int ConesSilver;
    public int ConesBronze;
    /// <summary>
    /// Every table entry sets this below all of its gold times.
    /// </summary>
    public float AutorTime;

}

/*
 * Shows the six best Junk and Overrun medal times saved for the track selected in the menu. Start
 * finds the SelectMenuController on the object named Main Camera and fills the labels once. After
 * that, every touch that ends refreshes them, so a change of activeLevel shows up when a finger
 * lifts. RefreshStatistics maps the menu index to a track ID through LevelProps.Stats and reads
 * the PlayerPrefs keys that SaveStatistics writes.
 */
using UnityEngine;

public class ShowStatistics : MonoBehaviour {
	
	[System.Serializable]
	public class StatisticsOut {
		public GUIText 	JunkTimeGold;
		public GUIText 	JunkTimeSilver;
		public GUIText 	JunkTimeBronze;
		public GUIText 	OverrunTimeGold;
		public GUIText 	OverrunTimeSilver;
		public GUIText 	OverrunTimeBronze;
	}
	
	public StatisticsOut statisticsOut;
	
	private SelectMenuController selectionMenuController;
	
	void Start () {
		
		// GameObject.Find needs an exact name match and returns null when no active object has
		// that name. In that case the GetComponent call throws NullReferenceException, so the menu
		// camera must be active and named Main Camera when this starts.
		selectionMenuController	= GameObject.Find("Main Camera").GetComponent<SelectMenuController>();
		
		RefreshStatistics();
	}
	
	void Update () {
		
		int nFingers = Input.touchCount;

		for(int f = 0; f < nFingers; f++)
	    {
			Touch touch = Input.GetTouch(f);

		    // When several fingers lift in one frame, the labels are rebuilt once per finger, each
		    // time with the same result.
		    if(touch.phase == TouchPhase.Ended)
		    {
            	RefreshStatistics();
		    }
	    }
	}
	
	private void RefreshStatistics()
	{
		// activeLevel is a 0-based index into Stats, so activeLevel 0 gives track ID 1 and keys
		// such as TrackID_1_statisticsBestJunkGold.
		int TrackID	= LevelProps.Stats[selectionMenuController.activeLevel].TrackIdNum;
		
		string keyJunkGold = "TrackID_" + TrackID + "_statisticsBestJunkGold";
		string keyJunkSilver = "TrackID_" + TrackID + "_statisticsBestJunkSilver";
		string keyJunkBronze = "TrackID_" + TrackID + "_statisticsBestJunkBronze";
		
		string keyOverrunGold = "TrackID_" + TrackID + "_statisticsBestOverrunGold";
		string keyOverrunSilver = "TrackID_" + TrackID + "_statisticsBestOverrunSilver";
		string keyOverrunBronze = "TrackID_" + TrackID + "_statisticsBestOverrunBronze";
		
		if(PlayerPrefs.HasKey(keyJunkGold))
		{
			var junkGoldReadout = System.TimeSpan.FromSeconds(PlayerPrefs.GetFloat(keyJunkGold));
			// TimeSpan splits the stored seconds into parts. For example, 75.25 seconds gives
			// Minutes 1, Seconds 15 and Milliseconds 250, shown as 01:15:250; hours are not shown.
			statisticsOut.JunkTimeGold.text = string.Format("{0:00}:{1:00}:{2:000}", junkGoldReadout.Minutes, junkGoldReadout.Seconds, junkGoldReadout.Milliseconds);
		}
		else{
			// A missing key means no run of this mode and medal has been saved for the track yet.
			statisticsOut.JunkTimeGold.text = "not available";
		}
		
		if(PlayerPrefs.HasKey(keyJunkSilver))
		{
			var junkSilverReadout = System.TimeSpan.FromSeconds(PlayerPrefs.GetFloat(keyJunkSilver));
			statisticsOut.JunkTimeSilver.text = string.Format("{0:00}:{1:00}:{2:000}", junkSilverReadout.Minutes, junkSilverReadout.Seconds, junkSilverReadout.Milliseconds);
		}
		else{
			statisticsOut.JunkTimeSilver.text = "not available";
		}
		
		if(PlayerPrefs.HasKey(keyJunkBronze))
		{
			var junkBronzeReadout = System.TimeSpan.FromSeconds(PlayerPrefs.GetFloat(keyJunkBronze));
			statisticsOut.JunkTimeBronze.text = string.Format("{0:00}:{1:00}:{2:000}", junkBronzeReadout.Minutes, junkBronzeReadout.Seconds, junkBronzeReadout.Milliseconds);
		}
		else{
			statisticsOut.JunkTimeBronze.text = "not available";
		}
		
		if(PlayerPrefs.HasKey(keyOverrunGold))
		{
			var overrunGoldReadout = System.TimeSpan.FromSeconds(PlayerPrefs.GetFloat(keyOverrunGold));
			statisticsOut.OverrunTimeGold.text = string.Format("{0:00}:{1:00}:{2:000}", overrunGoldReadout.Minutes, overrunGoldReadout.Seconds, overrunGoldReadout.Milliseconds);
		}
		else{
			statisticsOut.OverrunTimeGold.text = "not available";
		}
		
		if(PlayerPrefs.HasKey(keyOverrunSilver))
		{
			var overrunSilverReadout = System.TimeSpan.FromSeconds(PlayerPrefs.GetFloat(keyOverrunSilver));
			statisticsOut.OverrunTimeSilver.text = string.Format("{0:00}:{1:00}:{2:000}", overrunSilverReadout.Minutes, overrunSilverReadout.Seconds, overrunSilverReadout.Milliseconds);
		}
		else{
			statisticsOut.OverrunTimeSilver.text = "not available";
		}
		
		if(PlayerPrefs.HasKey(keyOverrunBronze))
		{
			var overrunBronzeReadout = System.TimeSpan.FromSeconds(PlayerPrefs.GetFloat(keyOverrunBronze));
			statisticsOut.OverrunTimeBronze.text = string.Format("{0:00}:{1:00}:{2:000}", overrunBronzeReadout.Minutes, overrunBronzeReadout.Seconds, overrunBronzeReadout.Milliseconds);
		}
		else{
			statisticsOut.OverrunTimeBronze.text = "not available";
		}
	}
}

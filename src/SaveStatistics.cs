/*
 * Records per-track best times for Junk and Overrun runs once the level signals that statistics
 * should be saved. Start caches the LevelController on the same object, and Update polls its
 * saveStatistic flag. When the flag is set, Update runs SavingStats, which picks a key from the
 * mode flags and gradeValue. It writes successTime when that key is absent or the stored time is
 * larger, then destroys this component. ShowStatistics reads the same keys.
 */
using UnityEngine;

public class SaveStatistics : MonoBehaviour {
	
	LevelController levelController;
	private bool isSaved;

	void Start () {
	
		// Requires a LevelController on this same GameObject; without one, Update throws
		// NullReferenceException on its first frame.
		levelController = GetComponent<LevelController>();
	}
	
	void Update () {
		
		if(levelController.saveStatistic && !isSaved)
		{
			Debug.Log("Saving stats...");
			SavingStats();
		}
	}
	
	private void SavingStats()
	{
		// Each key combines the track ID with a mode and medal; for example, TrackID 3 gives
		// TrackID_3_statisticsBestJunkGold. ShowStatistics rebuilds identical strings, so the
		// spellings must stay in step.
		string keyJunkGold = "TrackID_" + levelController.TrackID + "_statisticsBestJunkGold";
		string keyJunkSilver = "TrackID_" + levelController.TrackID + "_statisticsBestJunkSilver";
		string keyJunkBronze = "TrackID_" + levelController.TrackID + "_statisticsBestJunkBronze";
		
		string keyOverrunGold = "TrackID_" + levelController.TrackID + "_statisticsBestOverrunGold";
		string keyOverrunSilver = "TrackID_" + levelController.TrackID + "_statisticsBestOverrunSilver";
		string keyOverrunBronze = "TrackID_" + levelController.TrackID + "_statisticsBestOverrunBronze";

		// gradeValue 3, 2 and 1 select gold, silver and bronze; any other grade, or a run with
		// neither mode flag, saves nothing. The lower time wins: with 30.5 stored, 29.8 replaces
		// it, while 31.0 or an equal 30.5 leaves it unchanged.
		if(levelController.StartAsJunkmode && levelController.gradeValue == 3)
		{
			if(!PlayerPrefs.HasKey(keyJunkGold))
			{
				PlayerPrefs.SetFloat(keyJunkGold, levelController.successTime);
			}
			else if (PlayerPrefs.GetFloat(keyJunkGold) > levelController.successTime)
			{
				PlayerPrefs.SetFloat(keyJunkGold, levelController.successTime);
			}
		}
		else if(levelController.StartAsJunkmode && levelController.gradeValue == 2)
		{
			if(!PlayerPrefs.HasKey(keyJunkSilver))
			{
				PlayerPrefs.SetFloat(keyJunkSilver, levelController.successTime);
			}
			else if (PlayerPrefs.GetFloat(keyJunkSilver) > levelController.successTime)
			{
				PlayerPrefs.SetFloat(keyJunkSilver, levelController.successTime);
			}
		}
		else if(levelController.StartAsJunkmode && levelController.gradeValue == 1)
		{
			if(!PlayerPrefs.HasKey(keyJunkBronze))
			{
				PlayerPrefs.SetFloat(keyJunkBronze, levelController.successTime);
			}
			else if (PlayerPrefs.GetFloat(keyJunkBronze) > levelController.successTime)
			{
				PlayerPrefs.SetFloat(keyJunkBronze, levelController.successTime);
			}
		}

		// This is a separate if, not part of the Junk chain, so a run with both flags set writes
		// one Junk key and one Overrun key.
		if(levelController.StartAsInversemode && levelController.gradeValue == 3)
		{
			if(!PlayerPrefs.HasKey(keyOverrunGold))
			{
				PlayerPrefs.SetFloat(keyOverrunGold, levelController.successTime);
			}
			else if (PlayerPrefs.GetFloat(keyOverrunGold) > levelController.successTime)
			{
				PlayerPrefs.SetFloat(keyOverrunGold, levelController.successTime);
			}
		}
		else if(levelController.StartAsInversemode && levelController.gradeValue == 2)
		{
			if(!PlayerPrefs.HasKey(keyOverrunSilver))
			{
				PlayerPrefs.SetFloat(keyOverrunSilver, levelController.successTime);
			}
			else if (PlayerPrefs.GetFloat(keyOverrunSilver) > levelController.successTime)
			{
				PlayerPrefs.SetFloat(keyOverrunSilver, levelController.successTime);
			}
		}
		else if(levelController.StartAsInversemode && levelController.gradeValue == 1)
		{
			if(!PlayerPrefs.HasKey(keyOverrunBronze))
			{
				PlayerPrefs.SetFloat(keyOverrunBronze, levelController.successTime);
			}
			else if (PlayerPrefs.GetFloat(keyOverrunBronze) > levelController.successTime)
			{
				PlayerPrefs.SetFloat(keyOverrunBronze, levelController.successTime);
			}
		}

		isSaved = true;
		// Destroy(this) removes only this component, leaving the GameObject and its
		// LevelController in place.
		Destroy(this);
	}
}

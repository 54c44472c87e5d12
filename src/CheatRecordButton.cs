/*
 * Shows a touch button only while track 1 has no saved best time under key
 * TrackID_1_playersBestTime. When a touch begins on the button's texture, Update writes a preset
 * time of 5.675 seconds under that key.
 */
using UnityEngine;

public class CheatRecordButton : MonoBehaviour {

	[System.Serializable]
	public class CheatButton{
		public GUITexture texture;
		public GUIText caption;
	}
	
	public CheatButton cheatRecord;
	private bool clicked;

	private string keyPlayersBest	= "TrackID_1_playersBestTime";
	
	void Start () {
		if(!PlayerPrefs.HasKey(keyPlayersBest))
		{
			cheatRecord.texture.enabled = true;
			cheatRecord.caption.enabled = true;
		}
		else
		{
			// Once a best time exists, the whole button object is removed, so Update never runs on
			// it.
			Destroy(this.gameObject);
		}
	}
	
	// Update is called once per frame
	void Update () {
		
		int nFingers = Input.touchCount;
	
		for(int f = 0; f < nFingers; f++)
	    {
			Touch touch = Input.GetTouch(f);

			if(touch.phase == TouchPhase.Began)
			{
				if(cheatRecord != null && cheatRecord.texture != null && cheatRecord.texture.HitTest(touch.position))
				{
					if(!clicked)
					{
						PlayerPrefs.SetFloat(keyPlayersBest, 5.675f);
					}
				}
			}
		}
	}
}

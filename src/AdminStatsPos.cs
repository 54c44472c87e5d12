/*
 * Lays out a stats panel texture from the top-left screen corner and places six GUIText labels
 * over it in a two-column, three-row grid. Awake first moves the panel's pixelInset, then derives
 * every label position from that moved inset, so the inset must be set before mainX and mainY are
 * read.
 */
using UnityEngine;

public class AdminStatsPos : MonoBehaviour {

	public int widthOffset;
	public int hightOffset;
	public int zSortOrder;
	public Times time;
	
	public int CaptionHeightFix;
	
	/// <summary>
	/// Junk and Overrun are the two columns and Gold, Silver and Bronze the rows; widths is the
	/// column gap and each line height is a row's offset from the panel's bottom edge.
	/// </summary>
	[System.Serializable]
	public class Times {
		public GUIText JunkGold;
		public GUIText JunkSilver;
		public GUIText JunkBronze;
		public GUIText OverrunGold;
		public GUIText OverrunSilver;
		public GUIText OverrunBronze;
		
		public int widths;
		public int line1Heigth;
		public int line2Heigth;
		public int line3Heigth;
	}
	
	void Awake(){
		
		int texturePixelWidth = Mathf.RoundToInt(guiTexture.pixelInset.width);
		int texturePixelHight = Mathf.RoundToInt(guiTexture.pixelInset.height);
				
		int textureHalfPixelWidth = Mathf.RoundToInt(guiTexture.pixelInset.width/2);
		int textureHalfPixelHight = Mathf.RoundToInt(guiTexture.pixelInset.height/2);
				
		int screenHeight = Screen.height;
						
		// Zero x and y scale makes the GUITexture draw pixelInset as a pixel rectangle, and z
		// orders drawing, so labels at zSortOrder+1 sit over the panel.
		transform.localScale = new Vector3(0,0,1);
		transform.localPosition = new Vector3(0,0,zSortOrder);
		
		time.JunkGold.transform.localPosition = new Vector3(0,0,zSortOrder+1);
		time.JunkSilver.transform.localPosition = new Vector3(0,0,zSortOrder+1);
		time.JunkBronze.transform.localPosition = new Vector3(0,0,zSortOrder+1);
		
		time.OverrunGold.transform.localPosition = new Vector3(0,0,zSortOrder+1);
		time.OverrunSilver.transform.localPosition = new Vector3(0,0,zSortOrder+1);
		time.OverrunBronze.transform.localPosition = new Vector3(0,0,zSortOrder+1);
		
		// The offsets place the panel's centre. For a 200x100 texture on a 480-pixel-high screen
		// with offsets 40 and 60: x = 100-200+40 = -60 and y = 50-100+480-60 = 370, so the centre
		// is at (40, 420).
		guiTexture.pixelInset = new Rect(textureHalfPixelWidth - texturePixelWidth + widthOffset, textureHalfPixelHight - texturePixelHight + screenHeight - hightOffset, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
		
		// This is 10 pixels left of the panel's horizontal centre, and mainY is its bottom edge.
		int mainX = Mathf.RoundToInt(guiTexture.pixelInset.x+textureHalfPixelWidth)-10;
		int mainY = Mathf.RoundToInt(guiTexture.pixelInset.y);
		
		time.JunkGold.guiText.pixelOffset = new Vector2(mainX, mainY - CaptionHeightFix + time.line1Heigth);
		time.OverrunGold.guiText.pixelOffset = new Vector2(mainX + time.widths, mainY - CaptionHeightFix + time.line1Heigth);
		
		time.JunkSilver.guiText.pixelOffset = new Vector2(mainX, mainY - CaptionHeightFix + time.line2Heigth);
		time.OverrunSilver.guiText.pixelOffset = new Vector2(mainX + time.widths, mainY - CaptionHeightFix + time.line2Heigth);
		
		time.JunkBronze.guiText.pixelOffset = new Vector2(mainX, mainY - CaptionHeightFix + time.line3Heigth);
		time.OverrunBronze.guiText.pixelOffset = new Vector2(mainX + time.widths, mainY - CaptionHeightFix + time.line3Heigth);
	}
}

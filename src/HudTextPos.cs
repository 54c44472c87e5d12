/*
 * Places a GUIText once at Start by setting its pixelOffset from the screen size and from a basic
 * or HD offset pair chosen by the HD flag. The offset is measured from the top-left, the top
 * centre or the screen centre, as calcPosFrom says. In HD it also swaps in HDFont when one is set.
 */
using UnityEngine;

public class HudTextPos : MonoBehaviour {
	
	public enum CalcPosFrom{TopLeft, TopCenter, Center}
	public CalcPosFrom calcPosFrom;
	public Positions position;
	public Font HDFont;
	
	private bool HD;
	
	[System.Serializable]
	public class Positions{
		public BasicMode basicMode;
		public HDMode hdMode;
		
		[System.Serializable]
		public class BasicMode{
			public int width;
			public int heigth;
		}
		
		[System.Serializable]
		public class HDMode{
			public int width;
			public int heigth;
		}
	}

	void Start(){
		HD = LevelProps.IsHD;
		
		int screenHeight = Mathf.RoundToInt(Screen.height);
		int screenMidW = Mathf.RoundToInt((Screen.width/2));
		int screenMidH = Mathf.RoundToInt((Screen.height/2));
		
		
		// z of 6 sets this text's draw order among GUI elements.
		transform.position = new Vector3(0, 0, 6);
		if(calcPosFrom == CalcPosFrom.TopLeft){
			if(HD){
				if(this.HDFont != null){
					guiText.font = this.HDFont;
				}
				// heigth counts down from the top: a 768-high screen and a heigth of 40 give y
				// 728.
				guiText.pixelOffset = new Vector2(position.hdMode.width, screenHeight-position.hdMode.heigth);
			} else {
				guiText.pixelOffset = new Vector2(position.basicMode.width, screenHeight-position.basicMode.heigth);
			}
		} else if(calcPosFrom == CalcPosFrom.TopCenter){
			if(HD){
				if(this.HDFont != null){
					guiText.font = this.HDFont;
				}
				guiText.pixelOffset = new Vector2(screenMidW+position.hdMode.width, screenHeight-position.hdMode.heigth);
			} else {
				guiText.pixelOffset = new Vector2(screenMidW+position.basicMode.width, screenHeight-position.basicMode.heigth);
			}
		} else if(calcPosFrom == CalcPosFrom.Center){
			if(HD){
				if(this.HDFont != null){
					guiText.font = this.HDFont;
				}
				// Center adds heigth to the middle, so here a positive value moves the text up,
				// unlike the top-based modes.
				guiText.pixelOffset = new Vector2(screenMidW+position.hdMode.width, screenMidH+position.hdMode.heigth);
			} else {
				guiText.pixelOffset = new Vector2(screenMidW+position.basicMode.width, screenMidH+position.basicMode.heigth);
			}
		}
	}
}

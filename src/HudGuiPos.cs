/*
 * Places a GUITexture, and optionally a caption, once at Start so that its centre sits at the
 * screen middle shifted by per-resolution pixel offsets. In HD the HD texture is swapped in first,
 * so the size used for centring comes from the texture that is actually shown.
 */
using UnityEngine;

public class HudGuiPos : MonoBehaviour {
	
	public Positions position;
	
	public Texture2D HDTexture;
	
	public bool HasCaption = false;
	
	public GUIText Caption;
	public Font HDCaptionFont;
	public int CaptionHeightFix = 0;
	
	// GUI Depth Position
	public int zSortOrder;
	
	private bool HD;
	
	[System.Serializable]
	public class Positions{
		public BasicMode basicMode;
		public HDMode hdMode;
		
		[System.Serializable]
		public class BasicMode{
			public int widthAdd;
			public int heigthSub;
		}
		
		[System.Serializable]
		public class HDMode{
			public int widthAdd;
			public int heigthSub;
		}
	}
	
	void Start(){
		HD = LevelProps.IsHD;
		if(HD){
			guiTexture.texture = this.HDTexture;
		}
		
		int screenMidW = (Screen.width/2);
		int screenMidH = (Screen.height/2);
		
		// Half the width minus the width is minus half the width: a 128 texture gives -64, so the
		// inset's centre lands on the computed point.
		int gui_HalfWidth = guiTexture.texture.width / 2 - guiTexture.texture.width;
		int gui_HalfHeight = guiTexture.texture.height / 2 - guiTexture.texture.height;
			
		// z sets draw order among GUI elements.
		transform.localPosition = new Vector3(0, 0, this.zSortOrder);
		if(HD){
			guiTexture.pixelInset = new Rect(   gui_HalfWidth + screenMidW + position.hdMode.widthAdd,
												gui_HalfHeight + screenMidH - position.hdMode.heigthSub,
												guiTexture.texture.width,
												guiTexture.texture.height
											);
		} else {
			guiTexture.pixelInset = new Rect(	gui_HalfWidth + screenMidW + position.basicMode.widthAdd,
												gui_HalfHeight + screenMidH - position.basicMode.heigthSub,
												guiTexture.texture.width,
												guiTexture.texture.height
											);
		}
		
		if(this.HasCaption && this.Caption != null){
			if(HD){
				if(this.HDCaptionFont != null){
					Caption.font = this.HDCaptionFont;
				}
			}
			// One above the texture's depth, so the caption draws on top of it.
			Caption.transform.localPosition = new Vector3(0, 0, this.zSortOrder+1);
			// Adding back half the size returns the anchor point, so the caption sits at the
			// screen middle plus widthAdd, lowered by CaptionHeightFix.
			Caption.guiText.pixelOffset = new Vector2(	guiTexture.pixelInset.x + gui_HalfWidth * -1,
														guiTexture.pixelInset.y + gui_HalfHeight * -1 - this.CaptionHeightFix
													);
		}
	}
}

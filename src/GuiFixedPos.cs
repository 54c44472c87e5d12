/*
 * Places a GUITexture in screen pixels, anchored by isRootAt to a corner, an edge centre or the
 * screen centre, and can centre a caption GUIText on it. Unless OverrideSize keeps the scene's
 * size, Awake first resets the inset to the texture's native size. It then computes the new
 * pixelInset from that size and the screen size. The caption is placed last because it reads the
 * moved inset.
 */
using UnityEngine;

public class GuiFixedPos : MonoBehaviour {

	/// <summary>
	/// Only one anchor matches per object; isExitButton ignores both offsets.
	/// </summary>
	public enum rootAt {topLeft, topRight, bottomLeft, bottomRight, center, topCenter, bottomCenter, leftCenter, rightCenter, isExitButton};
	public rootAt isRootAt;
	
	public bool OverrideSize;
	public int widthOffset;
	public int hightOffset;
	public int zSortOrder;
	
	public bool HasCaption;
	public GUIText Caption;
	
	public int CaptionHeightFix;
	
	void Awake(){
		
		if(!OverrideSize){
			guiTexture.pixelInset = new Rect (0,0,guiTexture.texture.width,guiTexture.texture.height);
		}
		
		int texturePixelWidth = Mathf.RoundToInt(guiTexture.pixelInset.width);
		int texturePixelHight = Mathf.RoundToInt(guiTexture.pixelInset.height);
				
		int textureHalfPixelWidth = Mathf.RoundToInt(guiTexture.pixelInset.width/2);
		int textureHalfPixelHight = Mathf.RoundToInt(guiTexture.pixelInset.height/2);
				
		int screenWidth = Mathf.RoundToInt(Screen.width);
		int screenHalfWidth = Mathf.RoundToInt(Screen.width/2);
		int screenHeight = Mathf.RoundToInt(Screen.height);
		int screenHalfHeight = Mathf.RoundToInt(Screen.height/2);
						
		// Zero x and y scale makes the GUITexture draw pixelInset as a pixel rectangle, and z in
		// localPosition sets draw order; the caption uses zSortOrder+1 to draw above.
		transform.localScale = new Vector3(0,0,1);
		transform.localPosition = new Vector3(0,0,zSortOrder);
		
		// Each branch subtracts half the texture size, so the offsets locate the texture's centre.
		// Top and right anchors subtract their offset, measured inward from that edge, while the
		// others add it. For topRight with a 64-pixel width, an 800-pixel screen and widthOffset
		// 40: x = 32-64+800-40 = 728, giving a centre at 760, which is 40 from the right edge.
		if(isRootAt == rootAt.topLeft){
			guiTexture.pixelInset = new Rect (textureHalfPixelWidth-texturePixelWidth+widthOffset, textureHalfPixelHight-texturePixelHight+screenHeight-hightOffset, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
		}
		
		if(isRootAt == rootAt.topRight){
			guiTexture.pixelInset = new Rect (textureHalfPixelWidth-texturePixelWidth+screenWidth-widthOffset, textureHalfPixelHight-texturePixelHight+screenHeight-hightOffset, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
		}
		
		if(isRootAt == rootAt.bottomLeft){
			guiTexture.pixelInset = new Rect (textureHalfPixelWidth-texturePixelWidth+widthOffset, textureHalfPixelHight-texturePixelHight+hightOffset, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
		}
		
		if(isRootAt == rootAt.bottomRight){
			guiTexture.pixelInset = new Rect (textureHalfPixelWidth-texturePixelWidth+screenWidth-widthOffset, textureHalfPixelHight-texturePixelHight+hightOffset, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
		}
		
		if(isRootAt == rootAt.center){
			guiTexture.pixelInset = new Rect (textureHalfPixelWidth-texturePixelWidth+screenHalfWidth+widthOffset, textureHalfPixelHight-texturePixelHight+screenHalfHeight+hightOffset, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
		}
		
		if(isRootAt == rootAt.topCenter){
			guiTexture.pixelInset = new Rect (textureHalfPixelWidth-texturePixelWidth+screenHalfWidth+widthOffset, textureHalfPixelHight-texturePixelHight+screenHeight-hightOffset, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
		}
		
		if(isRootAt == rootAt.bottomCenter){
			guiTexture.pixelInset = new Rect (textureHalfPixelWidth-texturePixelWidth+screenHalfWidth+widthOffset, textureHalfPixelHight-texturePixelHight+hightOffset, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
		}
		
		if(isRootAt == rootAt.leftCenter){
			guiTexture.pixelInset = new Rect (textureHalfPixelWidth-texturePixelWidth+widthOffset, textureHalfPixelHight-texturePixelHight+screenHalfHeight+hightOffset, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
		}
		
		if(isRootAt == rootAt.rightCenter){
			guiTexture.pixelInset = new Rect (textureHalfPixelWidth-texturePixelWidth+screenWidth-widthOffset, textureHalfPixelHight-texturePixelHight+screenHalfHeight+hightOffset, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
		}
		
		//Only dynamic for exit button
		if(isRootAt == rootAt.isExitButton){
			// Puts the texture's right and top edges on the screen's edges, with no half-size
			// shift.
			guiTexture.pixelInset = new Rect (screenWidth-texturePixelWidth, screenHeight-texturePixelHight, guiTexture.pixelInset.width, guiTexture.pixelInset.height);
		}
		
		if(HasCaption && Caption != null){
			Caption.transform.localPosition = new Vector3(0,0,zSortOrder+1);
			// Centres the caption on the moved texture and lowers it by CaptionHeightFix pixels.
			Caption.guiText.pixelOffset = new Vector2(guiTexture.pixelInset.x+textureHalfPixelWidth, guiTexture.pixelInset.y+textureHalfPixelHight - CaptionHeightFix);
		}

	}
}

/*
 * Positions a square touch-control GUITexture once in Awake. It reads steer size (single or
 * tabbed) and steer type (touch or accelerometer) from PlayerPrefs along with the HD flag. Those
 * two switches pick one of four texture sizes and one of four offset sets. calcPosFrom picks the
 * corner or top centre that the offset is measured from, and the texture is centred on the
 * resulting point. Under accelerometer steering the element may instead be destroyed, or moved to
 * a fixed spot with a fixed size.
 */
using UnityEngine;

public class HudInterfacePos : MonoBehaviour {
	
	/// <summary>
	/// Edge length in pixels for each size and resolution combination; one value serves as both
	/// width and height.
	/// </summary>
	public PotSizes powerOfTwoSize;
	/// <summary>
	/// Reference point for the offset: the corner modes use the offset as a distance in from that
	/// corner's edges.
	/// </summary>
	public enum CalcPosFrom{TopLeft, TopRight, TopCenter, BottomLeft, BottomRight}
	public CalcPosFrom calcPosFrom;
	public Positions position;
	
	public bool HideOnAccelerometer = false;
	public bool isOppositeOnAccelerometer = false;

	[System.Serializable]
	public class PotSizes
	{
		public int basic;
		public int basicTab;
		public int HD;
		public int HDTab;
	}
	
	[System.Serializable]
	public class Positions{
		public BasicMode basicMode;
		public BasicTabMode basicTabMode;
		public HDMode hdMode;
		public HDTabMode hdTabMode;
		
		[System.Serializable]
		public class BasicMode{
			public int width;
			public int heigth;
		}
		
		[System.Serializable]
		public class BasicTabMode{
			public int width;
			public int heigth;
		}
		
		[System.Serializable]
		public class HDMode{
			public int width;
			public int heigth;
		}
		
		[System.Serializable]
		public class HDTabMode{
			public int width;
			public int heigth;
		}
	}
	
	/// <summary>
	/// Writes zero defaults for both steer settings when they are missing, so the reads below
	/// always find a stored value and a first run gets single-size touch controls.
	/// </summary>
	void Awake(){
		// CHECK FOR SETTTINGS FOR STEER BUTTONS IF NOT SET DEFAULT TO BIG and SINGLE TouchControl
		if(!PlayerPrefs.HasKey("settings_steer_size")){
			PlayerPrefs.SetInt("settings_steer_size",0); // 0 = single 1 = Tabbed
		}
		if(!PlayerPrefs.HasKey("settings_steer_typ")){
			PlayerPrefs.SetInt("settings_steer_typ",0); // 0 = Touch  1 = Accelerometer
		}

		int settings_steer_size = PlayerPrefs.GetInt("settings_steer_size");
		int settings_steer_typ = PlayerPrefs.GetInt("settings_steer_typ");
		
		if(settings_steer_typ == 1 && HideOnAccelerometer){
			// Destroy takes effect at the end of the frame, so the rest of Awake still runs and
			// sets a position on the object being removed.
			Destroy(gameObject);
		}
		
		bool HD = LevelProps.IsHD;
		int texSize=0;

		// Only sizes 0 and 1 are matched; any other stored value, HD or not, falls through to the
		// basic size.
		if(HD == true && settings_steer_size == 1){
			texSize = powerOfTwoSize.HDTab;
		} else if (HD == true && settings_steer_size == 0) {
			texSize = powerOfTwoSize.HD;
		} else if (HD == false && settings_steer_size == 1) {
			texSize = powerOfTwoSize.basicTab;
		} else {
			texSize = powerOfTwoSize.basic;
		}
		
		
		int textureWidth = texSize;
		int textureHeight = texSize;
		int gui_HalfWidth = texSize/2;
		int gui_HalfHeight = texSize/2;
			
		int screenWidth = Screen.width;
		int screenHeight = Screen.height;
		int screenMidWidth = (Screen.width/2);
		// ATTENTION!! The GUITexture always start on Left Upper corner in Pixel coordinates. If you give him a negative coordinate it's out of view!
		//PREVENT TO COUNT TWICE IF ! Fix For Tablets! IN UNITY PIXELINSET IS ALWAYS POSITIVE
		// PIXEL INSET ALWAYS IN POSITIVE COORDINATE
		int gui_widthFix = gui_HalfWidth-textureWidth;
		// This and the width fix above are minus half the size: 128 gives -64, so each inset below
		// is shifted by half a texture on both axes and is centred on its anchor.
		int gui_heightFix = gui_HalfHeight-textureHeight;
		// z of 1 sets this element's draw order among GUI textures.
		transform.position = new Vector3(0, 0, 1);
		
		// Each anchor branch repeats the same four-way size choice as above, so the offset set
		// always matches the chosen texture size.
		if(calcPosFrom == CalcPosFrom.BottomLeft)
		{
			if(HD == true && settings_steer_size == 1){
				guiTexture.pixelInset = new Rect(	gui_widthFix + position.hdTabMode.width,
													gui_heightFix + position.hdTabMode.heigth,
													texSize,
													texSize
												);
			} else if (HD == true && settings_steer_size == 0) {
				guiTexture.pixelInset = new Rect(	gui_widthFix + position.hdMode.width,
													gui_heightFix + position.hdMode.heigth,
													texSize,
													texSize
												);
			} else if (HD == false && settings_steer_size == 1) {
				guiTexture.pixelInset = new Rect(	gui_widthFix + position.basicTabMode.width,
													gui_heightFix + position.basicTabMode.heigth,
													texSize,
													texSize
												);
			} else {
				guiTexture.pixelInset = new Rect(	gui_widthFix + position.basicMode.width,
													gui_heightFix + position.basicMode.heigth,
													texSize,
													texSize
												);
			}
		}
		else if(calcPosFrom == CalcPosFrom.BottomRight)
		{
			if(HD == true && settings_steer_size == 1){
				// A right-anchored x counts width in from the right edge: on a 1024-wide screen
				// with texSize 128 and width 100, x = -64 + 1024 - 100 = 860, which centres the
				// control at 924.
				guiTexture.pixelInset = new Rect(	gui_widthFix + screenWidth - position.hdTabMode.width,
													gui_heightFix + position.hdTabMode.heigth,
													texSize,
													texSize
												);
			} else if (HD == true && settings_steer_size == 0) {
				guiTexture.pixelInset = new Rect(	gui_widthFix + screenWidth - position.hdMode.width,
													gui_heightFix + position.hdMode.heigth,
													texSize,
													texSize
												);
			} else if (HD == false && settings_steer_size == 1) {
				guiTexture.pixelInset = new Rect(	gui_widthFix + screenWidth - position.basicTabMode.width,
													gui_heightFix + position.basicTabMode.heigth,
													texSize,
													texSize
												);
			} else {
				guiTexture.pixelInset = new Rect(	gui_widthFix + screenWidth - position.basicMode.width,
													gui_heightFix + position.basicMode.heigth,
													texSize,
													texSize
												);
			}
		}
		else if(calcPosFrom == CalcPosFrom.TopLeft)
		{	
			if(HD == true && settings_steer_size == 1){
				// A top-anchored y subtracts heigth from the screen height: 768 and 80 give a
				// centre at y 688.
				guiTexture.pixelInset = new Rect(	gui_widthFix + position.hdTabMode.width,
													gui_heightFix + screenHeight - position.hdTabMode.heigth,
													texSize,
													texSize
												);
			} else if (HD == true && settings_steer_size == 0) {
				guiTexture.pixelInset = new Rect(	gui_widthFix + position.hdMode.width,
													gui_heightFix + screenHeight - position.hdMode.heigth,
													texSize,
													texSize
												);
			} else if (HD == false && settings_steer_size == 1) {
				guiTexture.pixelInset = new Rect(	gui_widthFix + position.basicTabMode.width,
													gui_heightFix + screenHeight - position.basicTabMode.heigth,
													texSize,
													texSize
												);
			} else {
				guiTexture.pixelInset = new Rect(	gui_widthFix + position.basicMode.width,
													gui_heightFix + screenHeight - position.basicMode.heigth,
													texSize,
													texSize
												);
			}
		}
		else if(calcPosFrom == CalcPosFrom.TopRight)
		{
			if(HD == true && settings_steer_size == 1){
			guiTexture.pixelInset = new Rect(	gui_widthFix + screenWidth - position.hdTabMode.width,
												gui_heightFix + screenHeight - position.hdTabMode.heigth,
												texSize,
												texSize
											);
			} else if (HD == true && settings_steer_size == 0) {
				guiTexture.pixelInset = new Rect(	gui_widthFix + screenWidth - position.hdMode.width,
													gui_heightFix + screenHeight - position.hdMode.heigth,
													texSize,
													texSize
												);
			} else if (HD == false && settings_steer_size == 1) {
				guiTexture.pixelInset = new Rect(	gui_widthFix + screenWidth - position.basicTabMode.width,
													gui_heightFix + screenHeight - position.basicTabMode.heigth,
													texSize,
													texSize
												);
			} else {
				guiTexture.pixelInset = new Rect(	gui_widthFix + screenWidth - position.basicMode.width,
													gui_heightFix + screenHeight - position.basicMode.heigth,
													texSize,
													texSize
												);
			}
		}
		else if(calcPosFrom == CalcPosFrom.TopCenter)
		{
			if(HD == true && settings_steer_size == 1){
			// Top centre adds width to half the screen width, so a negative width moves the
			// control left of centre.
			guiTexture.pixelInset = new Rect(	gui_widthFix + screenMidWidth + position.hdTabMode.width,
												gui_heightFix + screenHeight - position.hdTabMode.heigth,
												texSize,
												texSize
											);
			} else if (HD == true && settings_steer_size == 0) {
				guiTexture.pixelInset = new Rect(	gui_widthFix + screenMidWidth + position.hdMode.width,
													gui_heightFix + screenHeight - position.hdMode.heigth,
													texSize,
													texSize
												);
			} else if (HD == false && settings_steer_size == 1) {
				guiTexture.pixelInset = new Rect(	gui_widthFix + screenMidWidth + position.basicTabMode.width,
													gui_heightFix + screenHeight - position.basicTabMode.heigth,
													texSize,
													texSize
												);
			} else {
				guiTexture.pixelInset = new Rect(	gui_widthFix + screenMidWidth + position.basicMode.width,
													gui_heightFix + screenHeight - position.basicMode.heigth,
													texSize,
													texSize
												);
			}
		}
		
		// With this flag in accelerometer mode, the inset computed above is replaced by a fixed
		// size and a fixed centre that ignore calcPosFrom, powerOfTwoSize, the offset sets and the
		// screen size. Any steer type other than 0 triggers this, while HideOnAccelerometer checks
		// only for 1.
		if(this.isOppositeOnAccelerometer && settings_steer_typ != 0)
		{
			if(HD == true && settings_steer_size == 1){
				texSize = 392;
				gui_HalfWidth = -texSize/2;
				gui_HalfHeight = -texSize/2;
				// HD tabbed: 392 halves to -196, so the inset starts at (38, 141) and is centred
				// at (234, 337).
				guiTexture.pixelInset = new Rect(	gui_HalfWidth + 234,
													gui_HalfHeight + 337,
													texSize,
													texSize
												);
			} else if (HD == true && settings_steer_size == 0) {
				texSize = 342;
				gui_HalfWidth = -texSize/2;
				gui_HalfHeight = -texSize/2;
				guiTexture.pixelInset = new Rect(	gui_HalfWidth + 234,
													gui_HalfHeight + 337,
													texSize,
													texSize
												);
			} else if (HD == false && settings_steer_size == 1) {
				// Basic tabbed: 174 halves to -87, which centres the inset at (130, 220).
				texSize = 174;
				gui_HalfWidth = -texSize/2;
				gui_HalfHeight = -texSize/2;
				guiTexture.pixelInset = new Rect(	gui_HalfWidth + 130,
													gui_HalfHeight + 220,
													texSize,
													texSize
												);
			} else {
				texSize = 128;
				gui_HalfWidth = -texSize/2;
				gui_HalfHeight = -texSize/2;
				// Basic single: 128 gives -64, so the inset spans 56..184 by 101..229 around (120,
				// 165).
				guiTexture.pixelInset = new Rect(	gui_HalfWidth + 120,
													gui_HalfHeight + 165,
													texSize,
													texSize
												);
			}
		}
	}
}

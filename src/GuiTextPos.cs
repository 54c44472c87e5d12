/*
 * Centres this GUIText on screen and shifts it by the two additive pixel offsets, once, in Awake.
 */
using UnityEngine;

public class GuiTextPos : MonoBehaviour {

	public int WidthOffsetAdditive;
	public int HeightOffsetAdditive;
	
	void Awake(){
		int screenHalfWidth = Mathf.RoundToInt(Screen.width/2);
		int screenHalfHeight = Mathf.RoundToInt(Screen.height/2);
		
		guiText.pixelOffset = new Vector2(screenHalfWidth + WidthOffsetAdditive, screenHalfHeight + HeightOffsetAdditive);
	}
}

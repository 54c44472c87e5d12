/*
 * Shows the screen's pixel width and height in this object's GUI text once, at start.
 */
using UnityEngine;

public class DisplayScreenRes : MonoBehaviour {

	void Start () {
		guiText.text =
			"Size: " + Screen.width + " x " + Screen.height;
	}
}

/*
 * Removes its own game object at start unless LevelProps.IsHD reports a high-resolution screen.
 */
using UnityEngine;

public class CheckHD : MonoBehaviour {

	void Start () {
		if(!LevelProps.IsHD)
		{
			Destroy(this.gameObject);
		}
	}
}

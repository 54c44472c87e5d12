/// <summary>
/// Names the four wheel positions with fixed values 0 to 3, the front pair first and left before
/// right.
/// </summary>
public enum WheelPos{
		FRONT_LEFT = 0,
		FRONT_RIGHT = 1,
		REAR_LEFT = 2,
		REAR_RIGHT= 3,
	}

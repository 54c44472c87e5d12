/*
 * Stand-in for the vehicle-physics package that drives the car: only the fields that the game's
 * scripts read and write. There is no physics; the player sets these values as the package would.
 */
using UnityEngine;

public class Drivetrain : MonoBehaviour {
	public float velo;
	public bool automatic = true;
	public float rpm;
	public float minRPM = 1000;
	public float maxRPM = 6000;
	public float throttle;
	public CarController carController;

	void Awake() {
		carController = GetComponent<CarController>();
	}
}

public class CarDynamics : MonoBehaviour {
	public float inertiaFactor = 1;
}

public abstract class CarController : MonoBehaviour {
	public float steerTime = 0.2f;
	public float steerReleaseTime = 0.1f;
	public float steerCorrectionFactor = 4;
	public bool TCS = true;
}

public class MobileCarController : CarController { }

public class AxisCarController : CarController { }

public class Arcader : MonoBehaviour {
	public float torqueHelperStrength;
	public float gripHelperStrength;
}

public class Wheel : MonoBehaviour {
	public bool onGroundDown = true;
}

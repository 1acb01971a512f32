// Stand-in for the Realistic Car Controller asset (RCC_Settings, RCC_CarControllerV3): only the
// members the scripts call. It drives nothing; the host sets the speed as the vehicle's physics would.
using UnityEngine;

public class RCC_Settings
{
	public enum ControllerType { Keyboard, Mobile }

	public static RCC_Settings Instance = new RCC_Settings ();
	public ControllerType controllerType;
	public bool useAccelerometerForSteering;
	public bool useSteeringWheelForSteering;
}

public class RCC_CarControllerV3 : MonoBehaviour
{
	/// <summary>The vehicle's speed, in km/h.</summary>
	public float speed;
}

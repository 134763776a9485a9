// Stand-ins, written for this project, for the outside packages the scripts use: NGUI (UILabel,
// UISlider, TweenRotation), MadLevelManager (the saved level profile, kept in PlayerPrefs), the car
// physics package (CarController, Drivetrain, AxisCarController, CarCameras) and the Waypoint marker.
using UnityEngine;

public class UILabel : MonoBehaviour
{
	public int fontSize;
	public string text;
}

public class UISlider : MonoBehaviour
{
	public float value;
}

// Enabling it starts the UI camera's turn; nothing is drawn.
public class TweenRotation : MonoBehaviour
{
}

public class Drivetrain : MonoBehaviour
{
	public int gear = 1;
	public bool shifter;
}

// Each frame takes the input from GetInput, keeps it where the host can read it and puts the
// drivetrain in the target gear.
public abstract class CarController : MonoBehaviour
{
	protected Drivetrain drivetrain;
	public float throttle, brake, steering, handbrake, clutch;
	public bool startEngine;
	void Awake()
	{
		drivetrain = GetComponent<Drivetrain>();
	}
	void Update()
	{
		GetInput(out throttle, out brake, out steering, out handbrake, out clutch, out startEngine, out drivetrain.gear);
	}
	protected abstract void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear);
}

public abstract class AxisCarController : CarController
{
	public bool kontrolVarmi;
}

// The follow camera.
public class CarCameras : MonoBehaviour
{
	public float yawAngle, yukseklik, distance, height, pitchAngle;
}

public class Waypoint : MonoBehaviour
{
	public enum Display
	{
		Normal,
		Hidden
	}
	public Display DisplayStyle;
}

namespace MadLevelManager
{
	public static class MadLevelProfile
	{
		public static void SetLevelBoolean(string levelName, string property, bool value) => PlayerPrefs.SetInt(levelName + "_" + property, value ? 1 : 0);
		public static void SetCompleted(string levelName, bool completed) => SetLevelBoolean(levelName, "completed", completed);
	}

	public static class MadLevel
	{
		public static string currentLevelName => Host.scene;
	}
}

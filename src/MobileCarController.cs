/*
 * Reads the car's driving inputs from named Input axes and buttons. The raw axis values are passed
 * through unsmoothed. The target gear starts at the current drivetrain gear and is moved by one on
 * a shift-up or shift-down press.
 */
using UnityEngine;

public class MobileCarController : AxisCarController 
{
	public string throttleAxis="Throttle";
	public string brakeAxis="Brake";
	public string steerAxis="Horizontal";
	public string handbrakeAxis="Handbrake";
	public string clutchAxis="Clutch";
	public string shiftUpButton="ShiftUp";
	public string shiftDownButton="ShiftDown";
	public string startEngineButton="StartEngine";
	
	protected override void GetInput(out float throttleInput, out float brakeInput, out float steerInput, out float handbrakeInput, out float clutchInput, out bool startEngineInput, out int targetGear)
	{
		throttleInput=Input.GetAxisRaw( throttleAxis);
		brakeInput=Input.GetAxisRaw( brakeAxis);
		steerInput=Input.GetAxisRaw( steerAxis);
		handbrakeInput=Input.GetAxisRaw( handbrakeAxis);
		clutchInput=Input.GetAxisRaw( clutchAxis);
		startEngineInput=Input.GetButton( startEngineButton);
		targetGear=drivetrain.gear;
		// GetButtonDown is true only in the frame of the press, so holding the button shifts once.
		if ( Input.GetButtonDown( shiftUpButton))
			targetGear++;
		if ( Input.GetButtonDown( shiftDownButton))
			targetGear--;
		// Shifter enabled.
		if ( drivetrain.shifter)
		{
			// In shifter mode each gate button maps to a fixed gear index: reverse 0, neutral 1,
			// first 2 up to sixth 7. Holding third, for example, gives 4. If no gate is held the
			// gear falls to 1, which overrides the shift buttons above.
			if ( Input.GetButton( "reverse"))
				targetGear=0;
			else if ( Input.GetButton( "neutral"))
				targetGear=1;
			else if ( Input.GetButton( "first"))
				targetGear=2;
			else if ( Input.GetButton( "second"))
				targetGear=3;
			else if ( Input.GetButton( "third"))
				targetGear=4;
			else if ( Input.GetButton( "fourth"))
				targetGear=5;
			else if ( Input.GetButton( "fifth"))
				targetGear=6;
			else if ( Input.GetButton( "sixth"))
				targetGear=7;
			else targetGear=1;
		}
	}
}

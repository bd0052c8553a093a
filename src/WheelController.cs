using UnityEngine;

/// <summary>
/// Prize during the wheel spin.
/// </summary>
public enum EWheelPrize
{
	coins,
	gems
}

/// <summary>
/// The values are explicit. idle = 0 is also the default of an unassigned field.
/// </summary>
public enum EWheelFlareState
{
	idle = 0,
	spin = 1,
	win = 2
}

using UnityEngine;

/// <summary>
/// Defines the initial UP-vector to use for a Spline's Orientation.
/// </summary>
public enum CurvyInitialUpDefinition
{
	/// <summary>
	/// ControlPoint is 0, so an unset field starts as ControlPoint.
	/// </summary>
	ControlPoint,
	MinAxis
}

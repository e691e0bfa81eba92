using UnityEngine;

/// <summary>
/// Defines how a Spline's length gets clamped.
/// </summary>
public enum CurvyClamping
{
	/// <summary>
	/// Clamp is 0, so an unset field clamps.
	/// </summary>
	Clamp = 0,
	Loop = 1,
	PingPong = 2
}

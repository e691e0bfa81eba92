using UnityEngine;

/// <summary>
/// Defines how the orientation along a spline is evaluated.
/// </summary>
public enum CurvyOrientation
{
	/// <summary>
	/// Explicit values fix each name's integer, and None (0) is the default.
	/// </summary>
	None = 0,
	Tangent = 1,
	ControlPoints = 2
}

/// <summary>
/// Defines how the orientation's UP-vector swirls along a spline.
/// </summary>
public enum CurvyOrientationSwirl
{
	/// <summary>
	/// Implicit values run 0, 1, 2, so inserting a member renumbers the later ones.
	/// </summary>
	None,
	Segment,
	Spline
}

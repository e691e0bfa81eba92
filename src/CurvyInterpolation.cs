using UnityEngine;

/// <summary>
/// Defines the interpolation method to use during evaluation of a spline.
/// </summary>
public enum CurvyInterpolation 
{
	/// <summary>
	/// Linear is 0 and the default, and the explicit values fix each integer.
	/// </summary>
	Linear=0,
	CatmulRom=1,	
	TCB=2
}

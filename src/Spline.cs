/*
 * Declares a parameterless end callback delegate and enums for orientation, wrap and end-point
 * modes.
 */
using UnityEngine;

public delegate void OnEndCallback2();

public enum eOrientationMode2
{
	NODE,
	TANGENT
}

public enum eWrapMode2
{
	ONCE,
	LOOP
}

public enum eEndPointsMode2
{
	AUTO,
	AUTOCLOSED,
	EXPLICIT
}

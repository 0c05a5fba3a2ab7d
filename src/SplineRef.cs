/*
 * Declares a parameterless end callback delegate and enums for orientation, wrap and end-point
 * modes.
 */
using UnityEngine;

public delegate void OnEndCallback1();

public enum eOrientationMode1
{
	NODE,
	TANGENT
}

public enum eWrapMode1
{
	ONCE,
	LOOP
}

public enum eEndPointsMode1
{
	AUTO,
	AUTOCLOSED,
	EXPLICIT
}

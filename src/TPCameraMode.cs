/// <summary>
/// Camera modes numbered 0 to 2: free directional, fixed angle and fixed point.
/// </summary>
public enum TPCameraMode
{
	FreeDirectional = 0,
	FixedAngle = 1,
	FixedPoint = 2
}

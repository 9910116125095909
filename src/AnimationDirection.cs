/// <summary>
/// Direction passed to views as the side they animate in from or out toward.
/// </summary>
public enum AnimationDirection
{
	left,
	right,
	up,
	down
};

/// <summary>
/// Enumerates four easing modes: None, In, Out and InOut.
/// </summary>
public enum EaseType
	{
	None,
	In,
	Out,
	InOut
	}

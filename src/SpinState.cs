using System;

/// <summary>
/// The spin wheel's cycle, in order.
/// </summary>
[Serializable]
public enum SpinState
{
	Ready,
	Spinning,
	Stop_Pressed,
	Stopped,
	ResultDisplayed
}

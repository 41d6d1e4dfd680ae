using UnityEngine;

/// <summary>
/// The device screen's size in pixels.
/// </summary>
public class DisplayMetrics
{
	public static int WidthPixels
	{
		get { return Screen.width; }
	}

	public static int HeightPixels
	{
		get { return Screen.height; }
	}
}

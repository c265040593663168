using UnityEngine;

/// <summary>
/// Lengths on the 960 by 640 design screen, scaled to the current screen.
/// </summary>
public class Utils {

	public static float getX(float x)
	{
		return x * Screen.width / 960f;
	}

	public static float getY(float y)
	{
		return y * Screen.height / 640f;
	}
}

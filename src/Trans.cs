using UnityEngine;

public static class Trans
{
	/// <summary>
	/// A Color from 0-255 channel values.
	/// </summary>
	public static Color MakeColor(int r, int g, int b, int a)
	{
		return new Color(r / 255f, g / 255f, b / 255f, a / 255f);
	}
}

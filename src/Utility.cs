using UnityEngine;
using System.Globalization;

public static class Utility
{
	/// <summary>
	/// Reads "r,g,b" or "r,g,b,a" (alpha 1 when missing); other text gives the fallback.
	/// </summary>
	public static Color Parsecolor(Color fallback, string text)
	{
		string[] parts = text.Split(',');
		float[] c = {0, 0, 0, 1};
		if(parts.Length < 3 || parts.Length > 4)
			return fallback;
		for(int i = 0; i < parts.Length; i++)
		{
			if(!float.TryParse(parts[i], NumberStyles.Float, CultureInfo.InvariantCulture, out c[i]))
				return fallback;
		}
		return new Color(c[0], c[1], c[2], c[3]);
	}
}

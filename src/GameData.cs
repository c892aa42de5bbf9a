using UnityEngine;
using System.Globalization;

/// <summary>
/// Saved car specs, such as the paint colours, kept as text in PlayerPrefs.
/// </summary>
public static class GameData
{
	public static void AddCarSpec(string name, Color color)
	{
		PlayerPrefs.SetString(name, string.Format(CultureInfo.InvariantCulture, "{0},{1},{2},{3}", color.r, color.g, color.b, color.a));
	}
	public static string GetCarSpec(string name, string fallback)
	{
		string spec = PlayerPrefs.GetString(name);
		return spec == string.Empty ? fallback : spec;
	}
}

using System.Collections.Generic;

/// <summary>
/// The game's named input axes: the input scripts write them, vehicles and cameras read them.
/// </summary>
public static class CrossInput
{
	static Dictionary<string,float> axes = new Dictionary<string,float>();
	public static float horizontal
	{
		get { return GetAxis("Horizontal"); }
	}
	public static void SetAxis(string name, float value)
	{
		axes[name] = value;
	}
	public static float GetAxis(string name)
	{
		float value;
		axes.TryGetValue(name, out value);
		return value;
	}
}

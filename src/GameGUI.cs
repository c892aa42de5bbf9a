using System;
using System.Collections.Generic;

/// <summary>
/// Hub through which the game's screens reach the scripts: named events whose last values are
/// kept, so a choice made on a screen also reaches objects that start later.
/// </summary>
public static class GameGUI
{
	public static Dictionary<string,object[]> values = new Dictionary<string,object[]>();
	static Dictionary<string,List<Action<object[]>>> handlers = new Dictionary<string,List<Action<object[]>>>();
	public static void RegisterP(string name, Action<object[]> handler)
	{
		if(!handlers.ContainsKey(name))
		{
			handlers[name] = new List<Action<object[]>>();
		}
		handlers[name].Add(handler);
		if(values.ContainsKey(name))
		{
			handler(values[name]);
		}
	}
	public static void Call(string name, params object[] o)
	{
		values[name] = o;
		if(!handlers.ContainsKey(name))
			return;
		// Handlers of destroyed objects are dropped.
		handlers[name].RemoveAll(h => h.Target is UnityEngine.Object && !(UnityEngine.Object)h.Target);
		foreach(Action<object[]> h in handlers[name].ToArray())
		{
			h(o);
		}
	}
}

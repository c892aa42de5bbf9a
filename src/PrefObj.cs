using UnityEngine;

/// <summary>
/// Leaves the enabled state of the other behaviours on its object to a saved setting (1 = on).
/// </summary>
public class PrefObj : MonoBehaviour
{
	public string key;
	void Start()
	{
		bool on = PlayerPrefs.GetInt(key) == 1;
		foreach(Behaviour b in GetComponents<Behaviour>())
		{
			if(b != this)
			{
				b.enabled = on;
			}
		}
	}
}

using UnityEngine;

/// <summary>
/// Sits on the menu's root and shows or hides its child screens by name.
/// </summary>
public class NavigationManager : MonoBehaviour
{
	static NavigationManager instance;
	void Awake()
	{
		instance = this;
	}
	public static void SetActive(string screen, bool active)
	{
		instance.transform.Find(screen).gameObject.SetActive(active);
	}
}

using UnityEngine;

public class GameManager : MonoBehaviour
{
	// The level chosen in the menu.
	public static int level;
	static GameManager instance;
	public GameObject player;
	void Awake()
	{
		instance = this;
	}
	public static GameObject GetPlayer()
	{
		return instance.player;
	}
}

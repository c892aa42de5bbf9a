/*
 * Loads a level scene chosen from a menu, either at once or after delay seconds through a
 * coroutine, and switches the navigation panels to the loading screen. The target is the active
 * scene's build index plus lvlindex. Level 999 reloads the current scene, but only on the delayed
 * path.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;

public class LevelSelector : MonoBehaviour
{
	//For storing all levels,ex ladder
	public static string lvltag = string.Empty;
	public static int lvlindex = 1;
	[Range(1,50)]
	public int levelcount;
	public float delay = 0;
	void Start()
	{
		if(transform.parent.GetComponent<UnityEngine.UI.ScrollRect>())
		{
			transform.parent.GetComponent<UnityEngine.UI.ScrollRect>().normalizedPosition = Vector3.one;
		}
	}
	int level;
	public void LoadLevel(int level)
	{
		GameManager.level = level;
		Debug.Log("Loading level " + level);
		if(delay==0)
		{
			SceneManager.LoadScene(SceneManager.GetActiveScene().buildIndex + lvlindex);
		}else
		{
			
			
			this.level = (level==999) ? level : SceneManager.GetActiveScene().buildIndex + lvlindex;
			// The coroutine runs on the first MonoBehaviour of the root object rather than on this
			// component.
			transform.root.GetComponent<MonoBehaviour>().StartCoroutine(loadlevel());
		}
		NavigationManager.SetActive("Levels",false);
		NavigationManager.SetActive("Loading",true);
	}
	IEnumerator loadlevel()
	{
		yield return new WaitForEndOfFrame();
		yield return new WaitForSeconds(delay);
		GameGUI.values.Clear();
		SceneManager.LoadScene((level==999) ? SceneManager.GetActiveScene().buildIndex :  level);
	}
}

/*
 * A level button is unlocked when the saved key built from lvltag, "lvl" and the level number
 * equals 1, or when it is level 1; clicks on unlocked buttons go to the selector.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class LevelSelectorHelper : MonoBehaviour,IPointerClickHandler
{
	public int level;
	public LevelSelector selector;
	// Use this for initialization
	bool inter = true;
	void Start ()
	{
		inter = PlayerPrefs.GetInt(LevelSelector.lvltag +"lvl" + level,-1)==1;
		inter |= level==1;
		gameObject.GetComponent<Button>().interactable = inter;
	}
	public void OnPointerClick(PointerEventData eventData)
	{
		if(inter)
		{
			selector.LoadLevel(level);
		}
	}
}

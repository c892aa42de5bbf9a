/*
 * Applies body colours to a car's renderers. The CarPaint with no CarPaint on any ancestor becomes
 * the main paint and registers for the "carcolor" and "carcolor2" GUI events. The main paint
 * records each colour with GameData and forwards it to every CarPaint below it, and the second
 * colour reaches only those with ikirenk set. SetColor and SetColor2 run Start themselves if they
 * are called before it.
 */
using UnityEngine;
using System.Linq;

public class CarPaint : MonoBehaviour
{
	Material mat;
	bool initalized = false;
	bool mainpaint = false;
	public bool ikirenk = false;
	int color2;
	void OnEnable()
	{
	}
	public bool changereflection = true;
	void Start()
	{
		if(initalized)return;
		CarPaint paint = null;
		if(transform.parent!=null)
		{
		paint = transform.parent.GetComponentInParent<CarPaint>();
		}else{
		paint = GetComponentInChildren<CarPaint>();
		}
		if(GetComponent<MeshRenderer>()!=null)
		{
			mat = GetComponent<Renderer>().materials[0];
			// With several materials, the last one whose name contains "body" is used; failing
			// that, the last containing "paint"; otherwise the first.
			if(GetComponent<MeshRenderer>().materials.Length > 1)
			{
				bool found = false;
				foreach(Material material in GetComponent<MeshRenderer>().materials)
				{
					if(material.name.ToLower().Contains("body"))
					{
						mat = material;
						found = true;
					}
				}
				if(!found)
				{
					foreach(Material material in GetComponent<MeshRenderer>().materials)
					{
						if(material.name.ToLower().Contains("paint"))
						{
							mat = material;
						}
					}
				}
			}
		}
		// Set before registering: a kept colour event is handed on at once and must not set up again.
		initalized = true;
		if(paint==null || paint == this)
		{
			Debug.Log(GetComponentInParent<CarPaint>().name);
			mainpaint = true;
			GameGUI.RegisterP("carcolor",SetColor);
			GameGUI.RegisterP("carcolor2",SetColor2);
		}
	}
	public void SetColor(params object[] parameters)
	{
		if(parameters.Length==0)
			return;
		Color color = (Color)parameters[0];
		if(!initalized)
		{
			Start();
		}
		if(mat)
		{
			
			mat.color = color;
			
			if (changereflection) {
				// The reflection tint is the colour darkened by 0.2 per channel, e.g.
				// (0.5,0.9,0.3) gives (0.3,0.7,0.1).
				mat.SetColor ("_ReflectColor", new Color (color.r - 0.2f, color.g - 0.2f, color.b - 0.2f));
			}
		}
		
		if(mainpaint)
		{
			GameData.AddCarSpec("Color",color);
			CarPaint[] paints = GetComponentsInChildren<CarPaint>();
			foreach(CarPaint p in paints)
			{
				// Children are never main, so they do not forward again, and skipping itself keeps
				// the main paint from recursing.
				if(p!=this)
				{
					p.SetColor(color);
				}
			}
		}
	}
	public void SetColor2(params object[] parameters)
	{
		if(parameters.Length==0)
			return;
		Color color = (Color)parameters[0];
		if(!initalized)
		{
			Start();
		}
		if(ikirenk && mat)
		{
			mat.SetColor("_Color2",color);
			
		}
		if(mainpaint)
		{
			GameData.AddCarSpec("Color2",color);
			CarPaint[] paints = GetComponentsInChildren<CarPaint>();
			foreach(CarPaint p in paints)
			{
				if(p!=this && p.ikirenk)
				{
					p.SetColor2(color);
				}
			}
		}
	}
}

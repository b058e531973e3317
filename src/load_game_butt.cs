/*
 * Reopens the save-slot menu when this object is clicked. On a left-button press it casts a ray
 * from the main camera through the cursor, up to 100 units, and acts only if the ray hits this
 * object's own collider.
 */
using System;
using UnityScript.Lang;
using Boo.Lang;

[global::System.Serializable]
public class load_game_butt : global::UnityEngine.MonoBehaviour
{
	public load_game_butt()
	{
		d = new global::SimpleDictionary();
	}

	public virtual void Update()
	{
		if (global::UnityEngine.Input.GetMouseButtonDown(0))
		{
			global::UnityEngine.RaycastHit hit;
			if (global::UnityEngine.Physics.Raycast(global::UnityEngine.Camera.main.ScreenPointToRay(global::UnityEngine.Input.mousePosition), out hit, 100) && hit.collider==gameObject.collider)
			{
				global::UnityEngine.MonoBehaviour.print("hit");
				// Clearing loadvis lets the slot scripts' OnGUI draw their buttons again.
				global.loadvis = 0;
				// save[0].ini to save[4].ini are loaded into the same d one at a time, and each
				// slot object is activated when that file's "data" entry is not "0".
				d.Load("save[0].ini");
				if (d.Get("data")!="0")
				{
					slot0.SetActive(true);
				}
				d.Load("save[1].ini");
				if (d.Get("data")!="0")
				{
					slot1.SetActive(true);
				}
				d.Load("save[2].ini");
				if (d.Get("data")!="0")
				{
					slot2.SetActive(true);
				}
				d.Load("save[3].ini");
				if (d.Get("data")!="0")
				{
					slot3.SetActive(true);
				}
				d.Load("save[4].ini");
				if (d.Get("data")!="0")
				{
					slot4.SetActive(true);
				}
			}
		}
	}

	public virtual void Main()
	{
	}

	public global::UnityEngine.GameObject camc;
	public global::UnityEngine.GameObject slot0;
	public global::UnityEngine.GameObject slot1;
	public global::UnityEngine.GameObject slot2;
	public global::UnityEngine.GameObject slot3;
	public global::UnityEngine.GameObject slot4;
	public global::SimpleDictionary d;
}

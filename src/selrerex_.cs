/*
 * Draws a fixed text label with guiskin, 30 pixels in from the bottom-left corner.
 */
using UnityEngine;

[System.Serializable]
public class selrerex_ : MonoBehaviour
{
	public GUISkin guiskin;
	
	public virtual  void  OnGUI ()
	{
		GUI.skin=guiskin;
		GUI.Label(new Rect(30,Screen.height-30,600,30),"SELREREX - www.selrerex.example");
	}
	
	public virtual  void  Main ()
	{
	}
}

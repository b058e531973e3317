/*
 * Each GUI pass covers the screen with neropix and centers img. Halving is integer: with imgtexw
 * 301 on a 1920-wide screen, img starts at x 810.
 */
using UnityEngine;

[System.Serializable]
public class load_screen : MonoBehaviour
{
	public Texture tex;
	public Texture neropix;
	public Texture img;
	
	public int texw;
	public int texh;
	public int imgtexw;
	public int imgtexh;
	
	public virtual  void  OnGUI ()
	{
		GUI.DrawTexture(new Rect(-5,-5,Screen.width+10,Screen.height+10),neropix);
	GUI.DrawTexture(new Rect(Screen.width/2-imgtexw/2,Screen.height/2-imgtexh/2,imgtexw,imgtexh),img);
	}
	
	
	public virtual  void  Main ()
	{
	}
}

/*
 * Each GUI pass covers the screen with neropix, 5 pixels past every edge, then draws img centered
 * at imgtexw by imgtexh.
 */
using UnityEngine;

[System.Serializable]
public class gameover_s : MonoBehaviour
{
	
	public Texture neropix;
	public Texture img;
	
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

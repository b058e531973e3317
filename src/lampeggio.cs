/*
 * Switches light li on for 10 of every 71 fixed updates, starting at 61.
 */
using UnityEngine;

[System.Serializable]
public class lampeggio : MonoBehaviour
{
	public Light li;
	public int c=0;
	
	public virtual  void  FixedUpdate ()
	{
		c++;
		if(c>60)li.enabled=true;
		if(c>70){
			li.enabled=false;
			c=0;
			}
	}
	
	public virtual  void  Main ()
	{
	}
}

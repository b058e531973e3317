/*
 * Main loads the scene whose name is stored in level.
 */
using UnityEngine;

[System.Serializable]
public class goto_lev : MonoBehaviour
{
	public string level="";
	
	
	public virtual  void  Main ()
	{
		Application.LoadLevel(level);
	}
}

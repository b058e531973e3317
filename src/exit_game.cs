/*
 * Quits the application when a left click's camera ray hits this object's collider within 100
 * units.
 */
using UnityEngine;

[System.Serializable]
public class exit_game : MonoBehaviour
{
	
	
	public virtual  void  Update ()
	{
	if(Input.GetMouseButtonDown(0))
		{
			RaycastHit hit;
			if ( Physics.Raycast ( Camera.main.ScreenPointToRay (Input.mousePosition), out hit, 100 ) && hit.collider == gameObject.collider )
			{Application.Quit();
			}
		}
	}
	
	
	public virtual  void  Main ()
	{
	}
}

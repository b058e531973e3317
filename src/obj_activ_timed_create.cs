/*
 * Decrements time once per physics step and activates newo on the first step where time is zero or
 * below. fatto keeps the activation from repeating.
 */
using System;
using UnityEngine;

[Serializable]
public class obj_activ_timed_create : MonoBehaviour
{

	public GameObject newo;
	public int time;
	private int go=0;

	private int fatto=0;

	void FixedUpdate() 
	{

		time--;
		
		if(time<=0)
		{
			if(fatto==0)
			{
				onDestroy();
				fatto=1;
			}
		
		}

	}




	public void onDestroy(){

		newo.SetActive(true);
	}



	public void Main()
	{
	}

}

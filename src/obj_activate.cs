/*
 * Activates newo once the main camera enters this collider's bounds. At the same time it records
 * keyid as 1 in ctrl.ini and moves this object far away. Main reads that flag, so an already
 * triggered object repeats the activation, and also destroys newo when destroyimmediately is set.
 */
using System;
using UnityEngine;

[Serializable]
public class obj_activate : MonoBehaviour
{

	public GameObject newo;
	public string keyid = "";
	public SimpleDictionary store =  new SimpleDictionary();
	private int fatto=0;
	public bool destroyimmediately = false;


	void Update() 
	{


		if(fatto==0)
		{
		    if (this.collider.bounds.Contains(Camera.main.transform.position)) {
		    	store.Load("ctrl.ini");
				   store.Set(keyid, "1");
				   store.Save("ctrl.ini");
		           	onDestroy();
		        }
	    }

	}




	public void onDestroy(){
		fatto=1;

		newo.SetActive(true);
		this.transform.position = new Vector3(-100000, -100000, -100000);
	}



	public void Main()
	{


		store.Load("ctrl.ini");
		if(store.Get(keyid)=="1"){
		onDestroy();
		if 	(destroyimmediately) Destroy(newo);
	}


	}

}

/*
 * On its first Update, sets keyid to 1 in ctrl.ini and activates newo, with fatto preventing
 * repeats. When the key is already 1, Main repeats the activation and destroys newo if
 * destroyimmediately is set.
 */
using System;
using UnityEngine;

[Serializable]
public class obj_activate_create : MonoBehaviour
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
		    store.Load("ctrl.ini");
				   store.Set(keyid, "1");
				   store.Save("ctrl.ini");
		           	onDestroy();

	    }

	}




	public void onDestroy(){
		fatto=1;

		newo.SetActive(true);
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

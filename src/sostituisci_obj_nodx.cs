/*
 * On its first Update, saves keyid as "1" in ctrl.ini and swaps Original for newo, but keeps this
 * object. fatto limits this to a single save. Main reapplies the swap when the flag is already
 * set.
 */
using UnityEngine;

[System.Serializable]
public class sostituisci_obj_nodx : MonoBehaviour
{
	public GameObject newo;
	public GameObject Original;
	public string keyid = "";
	public SimpleDictionary config = new SimpleDictionary();
	int fatto;
	public virtual void Update()
	{
		if(fatto == 0) { config.Load("ctrl.ini"); config.Set(keyid, "1"); config.Save("ctrl.ini"); onDestroy(); }
	}
	public virtual void onDestroy() 
	{ 
		fatto = 1; 
		Original.SetActive(false); 
		newo.SetActive(true); 
	}
	public virtual void Main()
	{
		config.Load("ctrl.ini"); 
		if(config.Get(keyid) == "1") onDestroy();
	}
}

/*
 * Saves keyid in ctrl.ini on its first Update and starts a countdown. Once time drops to zero,
 * onDestroy swaps Original for newo.
 */
using UnityEngine;

[System.Serializable]
public class sostituisci_obj_timed_create : MonoBehaviour
{
	public GameObject newo;
	public GameObject Original;
	public int time;
	int go;
	public bool destroyafter;
	public string keyid = "";
	public SimpleDictionary config = new SimpleDictionary();
	int fatto;
	public virtual void Update()
	{
		if(fatto == 0) { config.Load("ctrl.ini"); config.Set(keyid, "1"); config.Save("ctrl.ini"); go = 1; }
	}
	public virtual void FixedUpdate()
	{
		if(go == 1) time--;
		if(time <= 0) onDestroy();
	}
	public virtual void onDestroy() 
	{ 
		fatto = 1; 	
		Original.SetActive(false); 
		newo.SetActive(true); 
		// If destroyafter is false the object remains, and FixedUpdate keeps calling onDestroy on
		// every step after time runs out.
		if(destroyafter) UnityEngine.Object.Destroy(gameObject);
	}
	public virtual void Main()
	{
		config.Load("ctrl.ini"); 
		if(config.Get(keyid) == "1") onDestroy();
	}
}

/*
 * Once the main camera is inside this object's collider bounds, stores keyid as "1" in ctrl.ini
 * and calls onDestroy. onDestroy hides Original, shows newo and destroys this object. Main
 * reapplies the swap when the flag was saved earlier.
 */
using UnityEngine;

[System.Serializable]
public class sostituisci_obj : MonoBehaviour
{
	public GameObject newo;
	public GameObject Original;
	public string keyid = "";
	public SimpleDictionary config = new SimpleDictionary();
	int fatto;
	public virtual void Update()
	{
		if(fatto == 0) if(gameObject.collider.bounds.Contains(Camera.main.transform.position)) { config.Load("ctrl.ini"); config.Set(keyid, "1"); config.Save("ctrl.ini"); onDestroy(); }
	}
	public virtual void onDestroy() 
	{ 
		fatto = 1; 
		Original.SetActive(false); 
		newo.SetActive(true); 
		UnityEngine.Object.Destroy(gameObject);
	}
	public virtual void Main()
	{
		config.Load("ctrl.ini"); 
		if(config.Get(keyid) == "1") onDestroy();
	}
}

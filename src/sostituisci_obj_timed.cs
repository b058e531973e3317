/*
 * When the main camera enters the collider bounds, saves keyid and sets go. FixedUpdate then
 * lowers time by one per physics step, and at zero onDestroy hides Original, shows newo and
 * destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class sostituisci_obj_timed : MonoBehaviour
{
	public GameObject newo;
	public GameObject Original;
	public int time;
	int go;
	public string keyid = "";
	public SimpleDictionary config = new SimpleDictionary();
	int fatto;
	public virtual void Update()
	{
		if(fatto == 0) if(gameObject.collider.bounds.Contains(Camera.main.transform.position)) { config.Load("ctrl.ini"); config.Set(keyid, "1"); config.Save("ctrl.ini"); go = 1; }
	}
	public virtual void FixedUpdate()
	{
		if(go == 1) time--;
		// The check does not depend on go, so if time starts at 0 the swap happens on the first
		// physics step, before any entry.
		if(time <= 0) onDestroy();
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

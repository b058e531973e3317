/*
 * When the main camera enters this object's collider bounds, records keyid in ctrl.ini, hides the
 * Player-tagged object, shows newo and destroys itself. Main repeats this when keyid was saved
 * before.
 */
using UnityEngine;

[System.Serializable]
public class sostituisci_obj_playerdex : MonoBehaviour
{
	public GameObject newo;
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
		GameObject.FindWithTag("Player").SetActive(false);
		newo.SetActive(true); 
		UnityEngine.Object.Destroy(gameObject);
	}
	public virtual void Main()
	{
		config.Load("ctrl.ini"); 
		if(config.Get(keyid) == "1") onDestroy();
	}
}

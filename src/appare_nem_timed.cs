/*
 * Camera entry saves keyid, activates newo and starts a per-frame countdown of time. At zero it
 * spawns poof at newo, hides newo and destroys itself.
 */
using UnityEngine;

[System.Serializable]
public class appare_nem_timed : MonoBehaviour {
	public GameObject newo;
	public GameObject poof;
	public int time; 
	private int go=0;
	public string keyid="";
	public SimpleDictionary d=new SimpleDictionary();
	private int fatto=0;
	
	
	
	public void Update() {
			if (fatto==0) {
			if (this.collider.bounds.Contains(Camera.main.transform.position)) {
				d.Load("ctrl.ini");
							d.Set(keyid,"1");
							d.Save("ctrl.ini");
				newo.SetActive(true);
				go=1;
			}}
			
			if (go==1) time-=1;
			// Runs even before contact, so a time of 0 or less fires onDestroy on the first
			// Update.
			if (time<=0) onDestroy();
		}
	
	public void onDestroy() {
			fatto=1;
			Instantiate (poof, newo.transform.position, newo.transform.rotation);
			newo.SetActive(false);
			Destroy (gameObject);
		}
	
	public void Main () {
				d.Load("ctrl.ini");
				if (d.Get(keyid)=="1") onDestroy();
			}
	}

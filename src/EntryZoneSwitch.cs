/*
 * A clickable switch that records two answers in ctrl.ini. Main reapplies answers already stored
 * under keyid1 and keyid2 and counts them in cc. Update reacts to left clicks that hit this
 * object's own collider within 1.6 units: each pending flag that reads "1" becomes "2" and its
 * answer is shown. Once both flags read "2", it shows cuori and plays the audio.
 */
using UnityEngine;

[System.Serializable]
public class EntryZoneSwitch : MonoBehaviour
{
	public string keyid1 = "";
	public string keyid2 = "";
	public GameObject Answer1;
	public GameObject Answer2;
	public GameObject cuori;
	public SimpleDictionary config = new SimpleDictionary();
	int cc;
	
	public virtual void Update()
	{
		// Checked once per click. Once Main counts both answers, clicks are ignored.
		if(cc < 2 && Input.GetMouseButtonDown(0))
		{
			RaycastHit hit = new RaycastHit();
			if( (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1.6f)) && hit.collider == this.gameObject.collider ) 
			{ 
				config.Load("ctrl.ini"); 
				cc = 0;
				
				// Setting the flag to "2" before saving stops a later click from storing keyid1
				// again.
				if(config.Get("wrngswh") == "1") { config.Set(keyid1, "1"); config.Set("wrngswh", "2"); config.Save("ctrl.ini"); Answer1.SetActive(true); }
				if(config.Get("wddrngf") == "1") { config.Set(keyid2, "1"); config.Set("wddrngf", "2"); config.Save("ctrl.ini"); Answer2.SetActive(true); }
				if(config.Get("wrngswh") == "2" && config.Get("wddrngf") == "2") { cuori.SetActive(true); audio.Play(); }
			}
		}
	}
	
	public virtual void Main()
	{
		config.Load("ctrl.ini"); if(config.Get(keyid1) == "1") { Answer1.SetActive(true); cc++; } if(config.Get(keyid2) == "1") { Answer2.SetActive(true); cc++; }
		if(cc == 2 ) cuori.SetActive(true);
	}
}

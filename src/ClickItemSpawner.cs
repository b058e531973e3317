/*
 * While the left button is held and the cursor ray hits this collider within 1.5 units, spawns
 * pick here and plays call1 once.
 */
using UnityEngine;

[System.Serializable]
public class ClickItemSpawner : MonoBehaviour {
	public string keyid="";
	public AudioClip call1;
	public GameObject pick;
	public SimpleDictionary SaveData=new SimpleDictionary();
	
	public void Update() {
		if (Input.GetMouseButton(0)) {
		    RaycastHit hit;
		    if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1.5f)) {
		    	if (hit.collider==this.gameObject.collider) {
		    		SaveData.Load("ctrl.ini");
					// Needs key oftlp1 already set; saving keyid afterwards blocks every later
					// spawn, even while the button stays held.
					if (SaveData.Get("oftlp1")=="1" && SaveData.Get(keyid)!="1") {
						Instantiate (pick, this.transform.position, this.transform.rotation);
						SaveData.Load("ctrl.ini");
						SaveData.Set(keyid,"1");
						SaveData.Save("ctrl.ini");
						this.audio.clip=call1;
						this.audio.loop=false;
						this.audio.Play();
					}
		    	}
		    } 
		}
		}
	}

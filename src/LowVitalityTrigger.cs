/*
 * Once @global.vita drops below 15, saves keyid, activates EffectObject and deactivates this
 * object.
 */
using UnityEngine;

[System.Serializable]
public class LowVitalityTrigger : MonoBehaviour {
				public GameObject EffectObject;

				public string keyid="";
				public SimpleDictionary SaveData=new SimpleDictionary();
				private int fatto=0;
		
				public void Update () {
						
						if (fatto==0) {
						if (@global.vita < 15) {
							SaveData.Load("ctrl.ini");
							SaveData.Set(keyid,"1");
							SaveData.Save("ctrl.ini");
							EffectObject.SetActive(true);
							onDestroy();
						}
					}
				}
		
				

		
			public void onDestroy() {
				fatto=1;
				gameObject.SetActive (false);
			}
		
			public void Main () {
				SaveData.Load("ctrl.ini");
				// With the key already saved, this object is switched off at once and EffectObject
				// is not activated.
				if (SaveData.Get(keyid)=="1") onDestroy();
			}
		}

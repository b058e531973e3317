/*
 * When a collider tagged iron_cone enters the trigger, saves keyid in ctrl.ini and hides that
 * object. onDestroy then sets @global.thingcrazy2, shows conein and spegnifire, hides fire and
 * destroys this object.
 */
using UnityEngine;

[System.Serializable]
public class IronConeTrigger : MonoBehaviour {
		public GameObject conein;
		public GameObject fire;
		public GameObject spegnifire;
		[System.NonSerialized]
		public static int app_piatto=0;
		public string keyid="";
		public SimpleDictionary SaveData=new SimpleDictionary();
		private int fatto=0;
		
		public void OnTriggerEnter(Collider other) {
			if (other.tag=="iron_cone") {	
						SaveData.Load("ctrl.ini");
						SaveData.Set(keyid,"1");
						SaveData.Save("ctrl.ini");
						other.gameObject.SetActive(false);
						onDestroy();
			}
		}
		
			public void onDestroy() {
				fatto=1;
				@global.thingcrazy2=1;
				conein.SetActive(true);
				fire.SetActive(false);
				spegnifire.SetActive(true);
				Destroy(gameObject);
			}
		
			public void Main () {
				SaveData.Load("ctrl.ini");
				// A saved key replays the same outcome, leaving the cone itself untouched.
				if (SaveData.Get(keyid)=="1") onDestroy();
			}
		}

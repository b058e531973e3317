/*
 * When a collider tagged piatto enters, saves keyid in ctrl.ini, sets app_piatto to 1 and destroys
 * this object.
 */
using UnityEngine;

[System.Serializable]
public class apparecchia_piatto : MonoBehaviour {
		[System.NonSerialized]
		public static int app_piatto=0;
		public string keyid="";
		public SimpleDictionary d=new SimpleDictionary();
		private int fatto=0;
		
		public void OnTriggerEnter(Collider other) {
			if (other.tag=="piatto") {
						d.Load("ctrl.ini");
						d.Set(keyid,"1");
						d.Save("ctrl.ini");
						onDestroy();
			}
		}
		
			public void onDestroy() {
				fatto=1;
				app_piatto=1;
				Destroy (gameObject);
			}
		
			public void Main () {
				d.Load("ctrl.ini");
				if (d.Get(keyid)=="1") onDestroy();
			}
		}

/*
 * Once both static flags are 1, cc counts frames. Past 60 it plays the sound and swaps old for
 * newo, and past 400 it saves keyid.
 */
using UnityEngine;

[System.Serializable]
public class apparecchiato : MonoBehaviour {
		private int cc=0;
		private int fatto =0;
		public string keyid="";
		public SimpleDictionary d=new SimpleDictionary();
		public GameObject old;
		public GameObject newo;
		
		public void Update() {
				
			if (apparecchia_piatto.app_piatto==1 && apparecchia_bicchiere.app_bicchiere==1) {
				cc++;
				// With cc at 61 the swap runs and fatto becomes 1, so it never repeats.
				if (cc>60 && fatto==0) { 
					this.audio.Play();
					newo.SetActive(true);
					old.SetActive(false);
					fatto=1;
				}}
				
			if (fatto==1 && cc>400) {
				fatto=2;
				d.Load("ctrl.ini");
							d.Set(keyid,"1");
							d.Save("ctrl.ini");
			}
		}
		
		public void onDestroy() {
				newo.SetActive(true);
				old.SetActive(false);
				// Setting fatto to 2 skips both the sound and the save in Update.
				fatto=2;
		}
		
			public void Main () {
				d.Load("ctrl.ini");
				if (d.Get(keyid)=="1") onDestroy();
			}
		}

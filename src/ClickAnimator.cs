/*
 * Plays this object's sound and animation when a left click's ray hits this object's collider
 * within 1.8 units, and saves keyid as "1" in ctrl.ini. go moves from 0 to 1 on the click and to 2
 * once the animation starts, so each stage runs once.
 */
using UnityEngine;

[System.Serializable]
public class ClickAnimator : MonoBehaviour {
				public float rotate = 1.0f;
				public string keyid="";
				private int go=0;
				public SimpleDictionary SaveData=new SimpleDictionary();
				
				
				private int rtime=120;
		
				public void Update () {
						

		
						if (go==0 && Input.GetMouseButtonDown(0)) {
								RaycastHit hit;
			   					if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 1.8f)) {
					                if (hit.collider==this.gameObject.collider) {
				                		go=1;
				                		this.audio.Play();
				                		SaveData.Load("ctrl.ini");
										SaveData.Set(keyid,"1");
										SaveData.Save("ctrl.ini");
					                }
					            }
						} //fine racycast
						
						if (go==1) {
							this.animation.Play();
							go=2;
						}
				}
				
				
		
			public void Main () {
				SaveData.Load("ctrl.ini");
				// Setting go to 1 skips the click and sound but lets the next Update start the
				// animation.
				if (SaveData.Get(keyid)=="1") go=1;
			}
		}

/*
 * When the main camera enters this object's collider bounds, plays its audio and activates
 * ActivatedObject, then counts physics steps. At step 20 the load screen prefab is spawned, and
 * once the count passes 180, Update saves keyid as "1" in ctrl.ini. It then gives location and the
 * Euler angles to the player's CamSetLocation and fades to level. Main moves the trigger far away
 * when the key is already saved.
 */
using UnityEngine;

[System.Serializable]
public class CameraHandoffTrigger : MonoBehaviour {
				private int fatto=0;
				private int go=0;
				public Vector3 location;
				public int RotationX=0;
				public int RotationY=0;
				public int RotationZ=0;
				public string level="";
				public GameObject loadscreen;
				public string keyid="";
				public GameObject ActivatedObject;
				public SimpleDictionary SaveData=new SimpleDictionary();
		
				public void Update () {
						

		
						if (fatto==0){
								// bounds is the collider's world-space axis-aligned box, so the
								// camera can count as inside outside a rotated or round collider's
								// real shape.
								if (this.collider.bounds.Contains(Camera.main.transform.position)) {
										// se il player ha raggiunto il trigger la musica si avvia!
										if (go==0) {
											go=1;
											this.audio.Play(); 
											ActivatedObject.SetActive(true);
										}

								}
						}
						
						if (go>180) {
							SaveData.Load("ctrl.ini");
							SaveData.Set(keyid,"1");
							SaveData.Save("ctrl.ini");
							fatto=1;
							var cs=GameObject.FindWithTag("Player").GetComponent<CamSetLocation>();
							cs.CamNextLocation=location;
							cs.CamNextRotation=Quaternion.Euler (RotationX,RotationY,RotationZ);
							AutoFade.LoadLevel(level,1,2,Color.black);					
						}
			}
			
			public void FixedUpdate() {
				// Once started, go counts physics steps; it climbs by one each step, so it equals
				// 20 just once and the load screen spawns a single time.
				if (go>0) go++;
				if (go==20) Instantiate (loadscreen, this.transform.position, this.transform.rotation);
			}
			
			

		
			public void onDestroy() {
				fatto=1;
				this.transform.position = new Vector3(-999, -999, -999);
			}
		
			public void Main () {
				SaveData.Load("ctrl.ini");
				if (SaveData.Get(keyid)=="1") onDestroy();
			}
		

		}

/*
 * Fades to level once @global.vita reaches 1 or less; fatto stops repeats.
 */
using UnityEngine;

[System.Serializable]
public class VitalityLevelLoader : MonoBehaviour {
			public string level="";
			private int fatto;
			
			public void Update() {
				if (@global.vita<=1 && fatto==0) {
					AutoFade.LoadLevel(level,6,1,Color.black);
					fatto=1;
				}
			}
		}

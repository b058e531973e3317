/*
 * Hides every object in objs once the saved flag under getkeyid reads "1". Main checks ctrl.ini at
 * once; Update checks the dictionary as last loaded. fatto stops the hiding from repeating.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class deactivate_list_if : MonoBehaviour {

	public GameObject[] objs;

	public string getkeyid = "";
	public SimpleDictionary SaveData = new SimpleDictionary();

	private int fatto = 0;

	public bool doublecheck = false;

	public void  Update (){
		if (fatto == 0){
			if (SaveData.Get(getkeyid) == "1"){
				for (var x=0; x<objs.Length; x++){
					objs[x].SetActive (false);
				}
				fatto = 1;
			}
		}
		return;
	}

	public IEnumerator onDestroy (){		
		fatto = 1;
		for (var x=0; x<objs.Length; x++){
			objs[x].SetActive (false);					
		}
		// With doublecheck set, the objects are hidden again one second later.
		if (doublecheck == true){
			yield return new WaitForSeconds (1);
			for (var x=0; x<objs.Length; x++){
				objs[x].SetActive (false);					
			}		
		}
	}

	public void  Main (){
		SaveData.Load ("ctrl.ini");		
		if (SaveData.Get(getkeyid) == "1"){
			StartCoroutine (onDestroy ());		
		}				

	}
}

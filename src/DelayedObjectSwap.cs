/*
 * After the first Update, waits timesec seconds, then deactivates DisabledObject and activates
 * newo.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class DelayedObjectSwap : MonoBehaviour {
	public GameObject newo;
	public GameObject DisabledObject;
	public float timesec;
	private int fatto;
	
	public void Update() {
		if (fatto == 0) {
			StartCoroutine(onDestroy());
		}
	}
	
	public IEnumerator onDestroy() {
		// Set before the wait so later Updates start no second coroutine.
		fatto = 1;
		yield return new WaitForSeconds(timesec);
		DisabledObject.SetActive(false);
		newo.SetActive(true);
	}
}

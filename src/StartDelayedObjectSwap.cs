/*
 * On Start, waits timesec seconds, then deactivates DisabledObject and activates newo.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class StartDelayedObjectSwap : MonoBehaviour {
	public GameObject newo;
	public GameObject DisabledObject;
	/// <summary>
	/// An int, so only whole seconds.
	/// </summary>
	public int timesec;
	
	public void Start() {
		StartCoroutine(onDestroy());
	}
	
	public IEnumerator onDestroy() {
		yield return new WaitForSeconds(timesec);
		DisabledObject.SetActive(false);
		newo.SetActive(true);
	}
}

/*
 * Sets @global.vita back to 100 when this object starts.
 */
using UnityEngine;

[System.Serializable]
public class ResetVitality : MonoBehaviour {
	
	public void Start() {
		@global.vita=100;
	}
}

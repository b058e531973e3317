using UnityEngine;

[System.Serializable]
public class PlayerSwapTimer : MonoBehaviour {
	
	public GameObject newo;
	public int time;
	public int timeact;
	private int fatto=0;
	private GameObject cs;
	
	public void FixedUpdate() {
		// The first physics step hides the player; cs keeps it, since FindWithTag skips inactive
		// objects.
		if (fatto==0) {
			cs=GameObject.FindWithTag("Player");
			cs.SetActive(false);
			fatto=1;
		}
		// Both counters tick once per physics step, and each action fires only on the step its
		// counter reaches exactly zero.
		time-=1;
		timeact-=1;
		if (time==0)  {
			newo.SetActive(true);
			}
		if (timeact==0) {
			cs.SetActive(true);
			cs.transform.position=this.transform.position;
			cs.transform.rotation=this.transform.rotation;
			this.gameObject.SetActive(false);
			Camera.main.GetComponent<AudioListener>().enabled=true;
		}
	}
}

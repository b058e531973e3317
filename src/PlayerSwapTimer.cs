using UnityEngine;

[System.Serializable]
public class PlayerSwapTimer : MonoBehaviour {
	
	public GameObject newo;
	public int time;
	public int timeact;
	private int fatto=0;
	private GameObject player;
	
	public void FixedUpdate() {
		// The first physics step hides the player and keeps it in player, since FindWithTag skips
		// inactive objects.
		if (fatto==0) {
			player=GameObject.FindWithTag("Player");
			player.SetActive(false);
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
			player.SetActive(true);
			player.transform.position=this.transform.position;
			player.transform.rotation=this.transform.rotation;
			this.gameObject.SetActive(false);
			Camera.main.GetComponent<AudioListener>().enabled=true;
		}
	}
}

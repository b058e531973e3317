/*
 * Turns FlashLight on with a chance of 2 in 350 per frame and plays a random clip.
 */
using UnityEngine;

[System.Serializable]
public class flash : MonoBehaviour {
	
	public Light FlashLight;
	public AudioClip[] audiot;

public void  Update (){
 if(Random.Range(0,350) < 2){
  FlashLight.enabled = true;
// Picks index 1, 2 or 3, so audiot needs at least four clips.
int sd = Random.Range(1, 4);
audio.clip = audiot[sd];
if ( !audio.isPlaying ){
audio.Play();
}
 }else{
  FlashLight.enabled = false;
 }
}
}

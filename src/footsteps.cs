/*
 * Plays alternating footstep sounds on two audio sources while movement input is held, choosing
 * clips by the surface last touched. OnControllerColliderHit sets groundType from the hit object's
 * tag, and Update times how long movement is held. The foot coroutine plays one randomized step on
 * each source per cycle. Update and foot share isf: Update clears it on release and sets it when
 * restarting foot, and foot exits at its next loop check once isf is 0.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class footsteps : MonoBehaviour
{
	/// <summary>
	/// Clips are picked by Random.Range(0, Length), so an empty array for the current surface
	/// throws an index error when its step plays.
	/// </summary>
	public AudioClip[] stepWood;
	public AudioClip[] stepDirt;
	public AudioClip[] stepConcrete;
	public AudioClip[] stepWater;
	public AudioClip[] stepMetal;
	
	public AudioSource footSource1;
	public AudioSource footSource2;
	
	/// <summary>
	/// Wait before the first step of a cycle; with mul at -0.2 the default 0.2 s becomes 0 s.
	/// </summary>
	public float delayBeforeSteps=0.2f;
	/// <summary>
	/// Wait between the two steps; with mul at -0.2 the default 0.45 s becomes 0.25 s.
	/// </summary>
	public float delayBetweenSteps=0.45f;
	
	/// <summary>
	/// Pause after the second step; mul does not shorten it.
	/// </summary>
	public float audioStepLength=0.6f;
	

	/// <summary>
	/// 1 to 5 select dirt, wood, concrete, water or metal clips; any other value plays nothing.
	/// </summary>
	public int groundType = 0;
	
	/// <summary>
	/// Steps start only once this reaches 0.2 s.
	/// </summary>
	public float isPlayerWalking=0;
	
	private float mul;
	private int isf=1;
	
	/// <summary>
	/// Volume is drawn around 0.4, so the default gives 0.3 to 0.5.
	/// </summary>
	public float footAudioRandomness=0.1f;
	/// <summary>
	/// Pitch is drawn around 1, so the default gives 0.95 to 1.05.
	/// </summary>
	public float soundEffectPitchRandomness=0.05f;	
	
	/// <summary>
	/// Starts the step coroutine only on the first frame a movement button is held, after stopping
	/// one that a quick release left waiting; letting go resets both the walk timer and isf.
	/// </summary>
	public virtual  void  Update ()
	{
	 if(Input.GetButton("Horizontal") || Input.GetButton("Vertical")) {
		isPlayerWalking+=Time.deltaTime;
		if(isf==0){ isf=1;
		StopAllCoroutines();
		StartCoroutine(foot());
		}
		}
	 else {isPlayerWalking=0; isf=0;}
	}
	
	
	public virtual  IEnumerator  foot ()
	{
		// Needs at least two AudioSource components here; the first and second replace whatever
		// footSource1 and footSource2 held.
		Component[] sources = GetComponents(typeof(AudioSource));
		footSource1=sources[0] as AudioSource;
		footSource2=sources[1] as AudioSource;
	while(isf!=0){
	isf=1;
			// An @global.fps_speed above 4 shortens both pre-step waits by 0.2 s.
			if(@global.fps_speed<=4)mul=0;else mul=-0.2f;
			// Under 0.2 s of held input the loop waits one frame and checks again.
			if(isPlayerWalking>=0.2f) {
				// Each surface branch repeats one pattern with its own clips: a step on source 1,
				// then, unless input was released, a step on source 2 and a pause.
				if(groundType==1){
				
					yield return new WaitForSeconds(delayBeforeSteps+mul);
					footSource1.clip=stepDirt[Random.Range(0,stepDirt.Length)];
					footSource1.volume=Random.Range(0.4f-footAudioRandomness,0.4f+footAudioRandomness);
					footSource1.pitch=Random.Range(1f-soundEffectPitchRandomness,1f+soundEffectPitchRandomness);
					footSource1.Play();
					if(!(isPlayerWalking==0)){
						
					
						yield return new WaitForSeconds(delayBetweenSteps+mul);
						footSource2.clip=stepDirt[Random.Range(0,stepDirt.Length)];
						footSource2.volume=Random.Range(0.4f-footAudioRandomness,0.4f+footAudioRandomness);
						footSource2.pitch=Random.Range(1f-soundEffectPitchRandomness,1f+soundEffectPitchRandomness);
						footSource2.Play();
				
						yield return new WaitForSeconds(audioStepLength);
						
						// This yield only delays a frame; the while check on isf is what ends the
						// loop.
						if(isPlayerWalking==0){yield return null;}
						
					}
					else yield return null;
			}
				else
				
				if(groundType==2){
				
					yield return new WaitForSeconds(delayBeforeSteps+mul);
					footSource1.clip=stepWood[Random.Range(0,stepWood.Length)];
					footSource1.volume=Random.Range(0.4f-footAudioRandomness,0.4f+footAudioRandomness);
					footSource1.pitch=Random.Range(1f-soundEffectPitchRandomness,1f+soundEffectPitchRandomness);
					footSource1.Play();
					if(!(isPlayerWalking==0)){
			
						yield return new WaitForSeconds(delayBetweenSteps+mul);
						footSource2.clip=stepWood[Random.Range(0,stepWood.Length)];
						footSource2.volume=Random.Range(0.4f-footAudioRandomness,0.4f+footAudioRandomness);
						footSource2.pitch=Random.Range(1f-soundEffectPitchRandomness,1f+soundEffectPitchRandomness);
						footSource2.Play();
						
						yield return new WaitForSeconds(audioStepLength);
					
						if(isPlayerWalking==0){yield return null;}
						
					}
					else yield return null;
			  }
				else
				
				if(groundType==3){
				
					yield return new WaitForSeconds(delayBeforeSteps+mul);
					footSource1.clip=stepConcrete[Random.Range(0,stepConcrete.Length)];
					footSource1.volume=Random.Range(0.4f-footAudioRandomness,0.4f+footAudioRandomness);
					footSource1.pitch=Random.Range(1f-soundEffectPitchRandomness,1f+soundEffectPitchRandomness);
					footSource1.Play();
					if(!(isPlayerWalking==0)){

						yield return new WaitForSeconds(delayBetweenSteps+mul);
						footSource2.clip=stepConcrete[Random.Range(0,stepConcrete.Length)];
						footSource2.volume=Random.Range(0.4f-footAudioRandomness,0.4f+footAudioRandomness);
						footSource2.pitch=Random.Range(1f-soundEffectPitchRandomness,1f+soundEffectPitchRandomness);
						footSource2.Play();
						
						yield return new WaitForSeconds(audioStepLength);
					
						if(isPlayerWalking==0){yield return null;}
						
					}
					else yield return null;
			  }
			else
				
				if(groundType==4){
				
					yield return new WaitForSeconds(delayBeforeSteps+mul);
					footSource1.clip=stepWater[Random.Range(0,stepWater.Length)];
					footSource1.volume=Random.Range(0.4f-footAudioRandomness,0.4f+footAudioRandomness);
					footSource1.pitch=Random.Range(1f-soundEffectPitchRandomness,1f+soundEffectPitchRandomness);
					footSource1.Play();
					if(!(isPlayerWalking==0)){
						
				
						yield return new WaitForSeconds(delayBetweenSteps+mul);
						footSource2.clip=stepWater[Random.Range(0,stepWater.Length)];
						footSource2.volume=Random.Range(0.4f-footAudioRandomness,0.4f+footAudioRandomness);
						footSource2.pitch=Random.Range(1f-soundEffectPitchRandomness,1f+soundEffectPitchRandomness);
						footSource2.Play();
						
						yield return new WaitForSeconds(audioStepLength);
						if(isPlayerWalking==0){yield return null;}
						
				
					}
					else yield return null;
			  }
				else
				
				if(groundType==5){
				
					yield return new WaitForSeconds(delayBeforeSteps+mul);
					footSource1.clip=stepMetal[Random.Range(0,stepMetal.Length)];
					footSource1.volume=Random.Range(0.4f-footAudioRandomness,0.4f+footAudioRandomness);
					footSource1.pitch=Random.Range(1f-soundEffectPitchRandomness,1f+soundEffectPitchRandomness);
					footSource1.Play();
					if(!(isPlayerWalking==0)){
			
						yield return new WaitForSeconds(delayBetweenSteps+mul);
						footSource2.clip=stepMetal[Random.Range(0,stepMetal.Length)];
						footSource2.volume=Random.Range(0.4f-footAudioRandomness,0.4f+footAudioRandomness);
						footSource2.pitch=Random.Range(1f-soundEffectPitchRandomness,1f+soundEffectPitchRandomness);
						footSource2.Play();
						
						yield return new WaitForSeconds(audioStepLength);
						
						if(isPlayerWalking==0){yield return null;}
						
		
					}
					else yield return null;
			  }
			else yield return null;
						
			}
			else yield return null;
		}
	// With isf at 0, Update restarts foot on the next press.
	isf=0;
		}
	
	
	
	
	/// <summary>
	/// An untagged or unlisted hit leaves groundType unchanged.
	/// </summary>
	public virtual  void  OnControllerColliderHit ( ControllerColliderHit hit )
	{
		if (hit.gameObject.tag == "dirtFloor"){
			groundType = 1;
		}
		else
		
		if (hit.gameObject.tag == "woodFloor"){
		groundType = 2;
		}
		else
		
		if (hit.gameObject.tag == "concreteFloor"){
			groundType = 3;
		}
		else
		
		if (hit.gameObject.tag == "waterFloor"){
			groundType = 4;
		}
		else
		
		if (hit.gameObject.tag == "metalFloor"){
			groundType = 5;
		}
	}
	
	public virtual  void  Main ()
	{
	}
}

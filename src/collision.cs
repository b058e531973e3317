/*
 * Picks a random clip from sounds on each collision and plays it only once more than 80 frames
 * have passed since updates began.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[RequireComponent(typeof(AudioSource)), Serializable]
public class collision : MonoBehaviour
{
#region Fields
		public AudioClip[] sounds;
	
		private int sc;
#endregion
#region Methods
		public virtual void Update()
		{
			sc++;
		}
		
		public virtual void OnCollisionEnter(Collision collision)
		{
			PlayRandom();
			if(sc > 80)	
				audio.Play();
		}
		
		public virtual void PlayRandom()
		{
			// The clip is replaced only while nothing is playing, so the current sound is not
			// swapped out mid-play.
			if(!audio.isPlaying)
				audio.clip = sounds[UnityEngine.Random.Range(0, Extensions.get_length(sounds))];
		}
		
		public virtual void Main()
		{
		}
#endregion
}

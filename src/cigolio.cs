/*
 * Plays this object's audio at a volume set by how far the object turned since the last frame it
 * moved, but only after the player has clicked it.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class cigolio : MonoBehaviour
{
#region Fields
		private Quaternion oldrot;
		private float dif;
		private int touched;
		private float ang2;
#endregion
#region Methods
		public virtual void Start()
		{
			// The angle of a rotation to itself is 0, so ang2 starts at 0.
			ang2 = Quaternion.Angle(transform.rotation, transform.rotation);
		}
		
		public virtual void Update()
		{
			if(touched == 0 && Input.GetMouseButtonDown(0))
			{
				RaycastHit raycastHit = default(RaycastHit);
				// The ray reaches only 3 units and must hit this object's own collider, and once
				// touched is 1 it stays 1.
				if(Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out raycastHit, 3) && raycastHit.collider == gameObject.collider)
				{
					touched = 1;
				}
			}
			
			float a = Quaternion.Angle(oldrot, transform.rotation);
			
			if(a != ang2 && touched == 1)
			{
				oldrot = transform.rotation;
				
				ang2 = Quaternion.Angle(oldrot, transform.rotation);
				
				// Here ang2 is 0, so dif is the turn in degrees since the last stored rotation:
				// 0.5 gives volume 0.5, 2 is capped to 0.9, and 0.1 drops to silence.
				float f = Mathf.DeltaAngle(a, ang2);
				
				dif = Mathf.Abs(f);
				
				if(!(dif <= 0.9f))
					dif = 0.9f;
				
				if(!(dif >= 0.15f))
					dif = 0;
				
				audio.volume = dif;
				
				if(!audio.isPlaying)
					audio.Play();
			}
		}
		
		public virtual void Main()
		{
			audio.pitch = 0.4f;
		}
#endregion
}

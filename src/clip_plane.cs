using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class clip_plane : MonoBehaviour
{
#region Fields
	//	NON-UPDATING FIELDS ::
	
	//	UPDATING FIELDS ::	
		public int clipDistance;
	
	//	UNTYPED FIELDS ::
	
#endregion
#region Methods
	//	CREATE METHOD ::
		public clip_plane() 
		{
			clipDistance = 50;
		}

	//	EVENTS ::
		//	START EVENTS ::
		
		//	UPDATE EVENTS ::
		public virtual void Update()
		{
			// This is set again every frame, so the far plane of the main camera keeps following
			// clipDistance (default 50).
			Camera.main.farClipPlane = ((float)clipDistance);
		}
		
		public virtual void Main()
		{
		}
	//	NON-UPDATE EVENTS ::		
#endregion
}

/*
 * Each frame sets the main camera's far clipping plane to clipDistance, which is 50 unless changed
 * in the inspector.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class clip_plane : MonoBehaviour
{
#region Fields
		public int clipDistance;
#endregion
#region Methods
		public clip_plane() 
		{
			clipDistance = 50;
		}

		public virtual void Update()
		{
			Camera.main.farClipPlane = clipDistance;
		}
		
		public virtual void Main()
		{
		}
#endregion
}

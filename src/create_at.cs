/*
 * When the main camera enters this object's collider, spawns every object in objs at pos with the
 * given Euler rotation, once, and stores keyid as "1" in ctrl.ini. Main reads that file and, if
 * the key is already "1", blocks spawning and moves this object away.
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class create_at : MonoBehaviour
{
#region Fields
		public GameObject[] objs;
		public Vector3 pos;
		public float rotationX;
		public float rotationY;
		public float rotationZ;
		public string keyid;
		public SimpleDictionary settings;
	
		private int fatto;
#endregion
#region Methods
		public create_at() 
		{
			keyid = string.Empty;
			settings = new SimpleDictionary();
		}

		public virtual void Update()
		{
			if(fatto == 0)
			{
				if(collider.bounds.Contains(Camera.main.transform.position))
				{
					int i = 0;
					
					while(i < Extensions.get_length(objs))
					{
						Instantiate(objs[i], this.pos, Quaternion.Euler(rotationX, rotationY, rotationZ));
						i++;
					}
					
					settings.Load("ctrl.ini");
					
					settings.Set(keyid, "1");
					
					settings.Save("ctrl.ini");
					
					// With fatto at 1, later frames skip the bounds check, so nothing spawns
					// twice.
					fatto = 1;
				}
			}
		}
		
		public virtual void onDestroy()
		{
			fatto = 1;
			
			transform.position = new Vector3(-999, -999, -999);
			
			for(int i = 0; i < Extensions.get_length(objs); i++)
				DestroyImmediate(objs[i]);
		}
		
		public virtual void Main()
		{
			settings.Load("ctrl.ini");
			if(settings.Get(keyid) == "1")
				onDestroy();
		}
#endregion
}

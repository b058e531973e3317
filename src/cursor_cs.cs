/*
 * Each frame hides the cursor unless @global.is_saving is nonzero and ties the camera's motion
 * blur and this object's audio to @global.vita. Vita slowly regains up to 100 outside main_end3,
 * and every 61 frames ctrl.ini is reread to set @global.hailaluce when lpilfh is "1".
 */
using System;
using UnityEngine;
using UnityScript.Lang;
[Serializable]
public class cursor_cs : MonoBehaviour
{
#region Fields
		public SimpleDictionary settings;
		public Texture dot;
	
		private int cc;
		private int tp;
#endregion
#region Methods
		public cursor_cs() 
		{
			settings = new SimpleDictionary();
		}

		public virtual void Start()
		{
			if(settings.Get("greysshdd") == "1")
			{
				GrayscaleEffect grayscaleEffect = Camera.main.GetComponent <GrayscaleEffect>();
				grayscaleEffect.enabled = true;
			}
		}
		
		public virtual void Update()
		{
			Screen.lockCursor = true;
			Screen.lockCursor = false;
			
			if(@global.is_saving == 0)
				Screen.showCursor = false;
			else
				Screen.showCursor = true;
			
			if(Application.loadedLevelName == "main_end3")
			{
				GrayscaleEffect grayscaleEffect = Camera.main.GetComponent <GrayscaleEffect>();
				grayscaleEffect.enabled = true;
			}
			
			MotionBlur motionBlur = Camera.main.GetComponent <MotionBlur>();
			
			// At vita 40, blur is 0.6, volume about 0.33 and pitch 1.1; lower vita gives more
			// blur, louder and higher-pitched audio.
			motionBlur.blurAmount = (1 - (@global.vita / 100));
			
			audio.volume = (1 - (@global.vita / 60));
			
			audio.pitch = (1.5f - (@global.vita / 100));
			
			if(!(Application.loadedLevelName == "main_end3") && !(@global.vita >= 100))
				@global.vita += 0.005f;
			
			if(!(@global.vita <= 100))
				@global.vita = 100;
			
			cc++;
			
			tp++;
			
			if(tp > 60)
			{
				settings.Load("ctrl.ini");
				
				if(settings.Get("lpilfh") == "1")
					@global.hailaluce = 1;
				
				tp = 0;
			}
		}
		
		public virtual void OnGUI()
		{
			// Draws a 2 by 2 pixel dot centred on the screen.
			GUI.DrawTexture(new Rect(Screen.width / 2 - 1, Screen.height / 2 - 1, 2, 2), dot);
		}
		
		public virtual void Main()
		{
			settings.Load("ctrl.ini");
		}
#endregion
}

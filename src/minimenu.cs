/*
 * Draws an in-game pause menu with options and credits pages, plus optional frame-rate, triangle
 * and vertex readouts, and keeps volume, quality and brightness in ctrl.ini through the shared
 * SettingsStore. LateUpdate samples the frame rate and maps the escape key to pausing, unpausing
 * or going back to the main page. OnGUI draws the page named by currentPage while the game counts
 * as paused. Paused means Time.timeScale equals 1: PauseGame stores the old scale and sets 1, and
 * UnPauseGame puts the stored scale back.
 */
using System;
using UnityEngine;

[Serializable]
public class minimenu : MonoBehaviour
{

	// Minimalist Pause Menu and FPS Statistics

	public GUISkin skin;
	private float gldepth = -0.5f;

	public Material mat;

	/// <summary>
	/// Static, so every minimenu instance shares one loaded copy of the settings.
	/// </summary>
	[NonSerialized]
	public static SimpleDictionary SettingsStore =  new SimpleDictionary();


	/// <summary>
	/// Seconds after launch during which IsBeginning holds. In that time escape on the main page
	/// does nothing, Resume activates start, and Restart stays hidden.
	/// </summary>
	private float startTime = 1.0f;

	/// <summary>
	/// Brightness is kept as text because it is written to ctrl.ini under "bri" as is; brightness is
	/// its parsed value.
	/// </summary>
	private string brightnessText = "0.0";
	private float brightness;





	//---global

	private int step;
	private int tris;
	private int verts;
	private float savedTimeScale;
	private object pauseFilter;
	private bool showfps;
	private bool showtris;
	private bool showvtx;
	private bool showfpsgraph;
	public Color lowFPSColor = Color.red;
	public Color highFPSColor = Color.green;
	public int lowFPS = 30;
	public int highFPS = 50;
	public GameObject start;

	public string url = "unity.html";
	public Color statColor = Color.yellow;

	public string[] credits = new string[] {"Game created by SelreRex","www.selrerex.example","","",""};
	public Texture[] crediticons;
	private Page currentPage;
	/// <summary>
	/// Frame-rate history, oldest first. OnPostRender uses each index as x and each value as y, in
	/// pixels.
	/// </summary>
	private int[] fpsarray;
	private float fps;
	private int toolbarInt;
	private string[] toolbarStrings = new string[] {"Audio","Graphics","System"};

	public minimenu()
	{
		brightness = float.Parse(brightnessText);
	}

	/// <summary>
	/// Draws the history once per material pass. GL.LINES joins vertices in pairs, so samples 0 and
	/// 1, 2 and 3, and so on form separate segments. The history scrolls only when mat is set.
	/// </summary>
	public void OnPostRender() {
		if (showfpsgraph)
		{
			if (mat != null) {
				GL.PushMatrix();
				GL.LoadPixelMatrix();

				for( var i = 0; i < mat.passCount; i++ ) {
					mat.SetPass(i);
					GL.Begin (GL.LINES);

					for( var k = 0; k < fpsarray.Length; k++ )
						GL.Vertex3(k, fpsarray[k], gldepth);

					GL.End();
				}

				GL.PopMatrix();

				ScrollFPS();
			}
		}

	}



	


	/// <summary>
	/// Shifts each sample one slot toward index 0, which drops the oldest, then writes the current
	/// fps into the last slot. At 1000 fps or more the last slot keeps its old value, which the
	/// shift has also copied into the slot before it.
	/// </summary>
	public void ScrollFPS()
	{

		for( var i = 1; i < fpsarray.Length; i++ )
		{
			fpsarray[i-1] = fpsarray[i];
		}

		if (fps<1000)
			//While GL drawing, max is 1000, so when above this, screen it
			fpsarray[fpsarray.Length-1] = (int)fps;

	}




	public static bool IsDashboard()
	{
		return (Application.platform == RuntimePlatform.OSXDashboardPlayer);
	}

	public static bool IsBrowser()
	{
		return (Application.platform == RuntimePlatform.OSXWebPlayer) || (Application.platform == RuntimePlatform.WindowsWebPlayer);
	}


	/// <summary>
	/// Samples the frame rate only while a readout or the graph needs it. On escape, the main page
	/// unpauses unless IsBeginning holds, no page pauses, and any other page returns to the main
	/// page.
	/// </summary>
	public void LateUpdate()
	{
	 	   

		// Framerate calculation
		if (showfps || showfpsgraph)
			FPSUpdate();

		// Check escape key
		if (Input.GetKeyDown("escape"))
		{

			switch (currentPage)
			{
				// Go back to the main menu
				case Page.Main:
					if (!IsBeginning())
						UnPauseGame();
					break;
				// If the back button is used, revert back to main
				case Page.None:
					PauseGame();
					break;
				// Continue playing the game
				default:
					currentPage = Page.Main;
					break;
			}

		}
	}

	/// <summary>
	/// The readouts and the legal label draw on every GUI call. Pages draw only while paused, after
	/// GUI.color is reset to statColor from whatever colour the FPS readout left.
	/// </summary>
	public void OnGUI()
	{

		// Set the skin if it is valid
		if (skin != null)
			GUI.skin = skin;
		
		ShowStatNums();
		ShowLegal();

		if (IsGamePaused())
		{
			GUI.color = statColor;

			switch (currentPage)
			{
				case Page.Main:
					PauseMenu();
					break;
				case Page.Options:
					ShowToolbar();
					break;
				case Page.Credits:
					ShowCredits();
					break;
			}
			
		}
		
	}

	public void ShowLegal()
	{
		if (!IsLegal())
			GUI.Label(new Rect(Screen.width-100, Screen.height-20, 90, 20), "");			/*************  Game Name   ****************/
	}

	public bool IsLegal()
	{
		bool check = !IsBrowser();
		if (!check)
		check = Application.absoluteURL.StartsWith("");							/*************  Selrerex site   ****************/
		if (!check)
		check = Application.absoluteURL.StartsWith("");								/************* Itch site   ****************/
		return check;
	}

	/// <summary>
	/// Draws the options page and saves its settings on every 31st call, when step passes 30. At
	/// that point ctrl.ini is reloaded, brightness, quality and volume are set, and the file is
	/// written. OnGUI can run several times per frame, so the count is of GUI calls, not frames.
	/// </summary>
	public void ShowToolbar()
	{
		BeginPage(300, 500);

		VolumeControl();
		Qualities();
		QualityControl();

		EndPage();

		step=step+1;



		if((step > 30)){
		SettingsStore.Load("ctrl.ini");

		SettingsStore.Set("bri", brightnessText);
		SettingsStore.Set("quality", QualitySettings.GetQualityLevel().ToString());
		SettingsStore.Set("volume", AudioListener.volume.ToString());

		SettingsStore.Save("ctrl.ini");
		step=0;
		}

	}

	public void ShowCredits()
	{
		BeginPage(300, 300);

		foreach (string credit in credits)
			GUILayout.Label(credit);

		foreach (Texture crediticon in crediticons)
		GUILayout.Label(crediticon);

		EndPage();

	}


	/// <summary>
	/// The button is placed by screen coordinates, 200 pixels below centre. This is why EndPage
	/// calls it after closing the layout area.
	/// </summary>
	public void ShowBackButton()
	{
		if (GUI.Button(new Rect(Screen.width/2 - 70, Screen.height/2 + 200, 140, 40), "Back"))
			currentPage = Page.Main;
	}

	public void ShowDevice()
	{
		GUILayout.Label("System Info\n ");
		GUILayout.Label("Graphics: " + SystemInfo.graphicsDeviceName + " " + SystemInfo.graphicsMemorySize + "MB\n" + SystemInfo.graphicsDeviceVersion + "\n" + SystemInfo.graphicsDeviceVendor);
		GUILayout.Label("Shadows: " + SystemInfo.supportsShadows);
		GUILayout.Label("Image Effects: " + SystemInfo.supportsImageEffects );
		GUILayout.Label("Render Textures: " + SystemInfo.supportsRenderTextures );

	}
	
	public void Qualities()
	{

	}

	
	/// <summary>
	/// The slider spans levels 1 to 5 and its value is truncated, so 2.7 selects level 2 and level
	/// 0 is never offered. The level is set, with expensive changes applied, on every GUI call.
	/// </summary>
	public void QualityControl()
	{
		GUILayout.Label("Graphic level of detail (Quality)");
        var currentState = QualitySettings.GetQualityLevel();
        QualitySettings.SetQualityLevel(((int)GUILayout.HorizontalSlider(currentState, 1, 5)), true);
	}
	public void VolumeControl()
	{
		GUILayout.Label("Set Global Volume");
		AudioListener.volume = GUILayout.HorizontalSlider(AudioListener.volume, 0, 1);

		GUILayout.Label("Set Brightness");



		// The slider round-trips through the string so that brightnessText always holds what will be
		// saved. The range is 0 to 0.1, so 0.05 sets the ambient light to gray (0.05,0.05,0.05).
		brightnessText = (GUILayout.HorizontalSlider(float.Parse(brightnessText), 0, 0.1f)).ToString();
		brightness = float.Parse(brightnessText);

		RenderSettings.ambientLight = new Color(brightness, brightness, brightness);	

	}
	public void StatControl()
	{
		GUILayout.BeginHorizontal();
		showfps = GUILayout.Toggle(showfps, "FPS");
		showtris = GUILayout.Toggle(showtris, "Triangles");
		showvtx = GUILayout.Toggle(showvtx, "Vertices");
		showfpsgraph = GUILayout.Toggle(showfpsgraph, "FPS Graph");
		GUILayout.EndHorizontal();

	}








	/// <summary>
	/// A smoothed delta time of 0.02 s gives 50 fps. The value stays unchanged while paused or when
	/// the delta is 0, which also avoids dividing by zero.
	/// </summary>
	public void FPSUpdate()
	{

		var deltaTime = Time.smoothDeltaTime;
		if (!IsGamePaused() && deltaTime != 0)
			fps = 1f/deltaTime;

	
	}
	

	public void ShowStatNums()
	{

		GUILayout.BeginArea(new Rect(Screen.width-150,10,100,300));



		// Show FPS
		if (showfps)
		{
			var text = fps.ToString("#,##0 fps");
			// This is float division. With the defaults, 40 fps gives (40-30)/(50-30) = 0.5,
			// halfway between the two colours. Lerp clamps, so fps below 30 shows lowFPSColor and
			// fps above 50 shows highFPSColor.
			GUI.color = Color.Lerp(lowFPSColor, highFPSColor, (fps - lowFPS)/(highFPS - lowFPS));
			GUILayout.Label(text);

		}



		if (showtris || showvtx)
		{
			GetObjectStats();
			GUI.color = statColor;
		}

		if (showtris)
			GUILayout.Label(tris + "tri");

		if (showvtx)
			GUILayout.Label(verts + "vtx");

		GUILayout.EndArea();

	}





	/// <summary>
	/// Centres a width-by-height area. The object parameters go through Convert, so ints or floats
	/// both work. A page 300 wide on a 1280-wide screen starts at x = (1280-300)/2 = 490.
	/// </summary>
	public void BeginPage(object width, object height)
	{
		GUILayout.BeginArea(new Rect((Screen.width - Convert.ToInt32(width)) / 2, (Screen.height - Convert.ToInt32(height)) / 2, Convert.ToSingle(width), Convert.ToSingle(height)));
	}

	public void EndPage()
	{
		GUILayout.EndArea();

		// Automatically add a back button on pages that aren't the main page

		if (currentPage != Page.Main)
			ShowBackButton();

	}


	public bool IsBeginning()
	{
		return (Time.time < startTime);
	}


	/// <summary>
	/// Exit fades to the scene named menu and destroys this object. Restart appears only in web
	/// players after startTime, and it opens url.
	/// </summary>
	public void PauseMenu()
	{
		BeginPage(200, 400);

		if (GUILayout.Button("Resume"))
			UnPauseGame();
		if (GUILayout.Button("Options"))
			currentPage = Page.Options;
		if (GUILayout.Button("Credits"))
			currentPage = Page.Credits;
		if (GUILayout.Button("Exit"))
		{

			AutoFade.LoadLevel("menu", 1, 2, Color.black);
			Destroy(gameObject);

			};
		if (IsBrowser() && !IsBeginning())
		{
			if (GUILayout.Button("Restart"))
				Application.OpenURL(url);
		}

		EndPage();
	}

	public void GetObjectStats()
	{
		verts = 0;
		tris = 0;

		var objects = (GameObject[])GameObject.FindObjectsOfType(typeof(GameObject));
		foreach (GameObject obj in objects)
		{
			GetObjectStats(obj);
		}
	}



	public void GetObjectStats(object obj)
	{
		Component[] filters = ((GameObject)obj).GetComponentsInChildren(typeof(MeshFilter));
		foreach(MeshFilter f in filters)
		{
			// A triangle array holds three indices per triangle, so 36 indices count as 12
			// triangles.
			tris += Mathf.FloorToInt(f.sharedMesh.triangles.Length/3);
			verts += f.sharedMesh.vertexCount;
		}

	}



	/// <summary>
	/// Stores the current scale and sets 1, the value IsGamePaused tests for. It then reapplies
	/// volume and quality from ctrl.ini and hands input to the menu by showing the cursor and
	/// disabling the camera and player control components. float.Parse throws if either key is
	/// missing or not numeric.
	/// </summary>
	public void PauseGame()
	{
		savedTimeScale = Time.timeScale;
		Time.timeScale = 1;

		SettingsStore.Load("ctrl.ini");

		AudioListener.volume = float.Parse(SettingsStore.Get("volume"));
		QualitySettings.SetQualityLevel(((int)float.Parse(SettingsStore.Get("quality"))), true);

		if (pauseFilter != null)
			((Behaviour)pauseFilter).enabled = true;

		
		currentPage = Page.Main;
		Screen.showCursor = true;

		var player = GameObject.FindWithTag("Player");
		((Behaviour)Camera.main.GetComponent("cursor_cs")).enabled = false;
		((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = false;
		((Behaviour)player.GetComponent("CharacterMotor")).enabled = false;
		((Behaviour)player.GetComponent("MouseLook")).enabled = false; 

	}

	/// <summary>
	/// Undoes PauseGame, then writes brightness, quality and volume to ctrl.ini, so options changed
	/// between the periodic saves still persist.
	/// </summary>
	public void UnPauseGame()
	{
		Time.timeScale = savedTimeScale;
		if (pauseFilter != null)
			((Behaviour)pauseFilter).enabled = false;
		currentPage = Page.None;


		if (IsBeginning())
			if(start != null) start.SetActive(true);

		var player = GameObject.FindWithTag("Player");
		((Behaviour)Camera.main.GetComponent("cursor_cs")).enabled = true;
		((Behaviour)Camera.main.GetComponent("MouseLook")).enabled = true;
		((Behaviour)player.GetComponent("CharacterMotor")).enabled = true;
		((Behaviour)player.GetComponent("MouseLook")).enabled = true; 

		SettingsStore.Load("ctrl.ini");

		SettingsStore.Set("bri", brightnessText);
		SettingsStore.Set("quality", QualitySettings.GetQualityLevel().ToString());
		SettingsStore.Set("volume", AudioListener.volume.ToString());

		SettingsStore.Save("ctrl.ini");

	}

	public bool IsGamePaused()
	{
		return (Time.timeScale == 1);
	}

	public void OnApplicationPause(bool pause)
	{
		if (IsGamePaused())
		{
		}
	}

	public void Main()
	{
		// Restores the saved brightness text. Later parses of brightnessText depend on "bri"
		// holding a number.
		SettingsStore.Load("ctrl.ini");
		brightnessText = SettingsStore.Get("bri");
	}
}

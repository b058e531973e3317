/*
 * Starts a new game when this object's own collider is clicked within 100 units. The click resets
 * ctrl.ini from default.ini, plays a sound and sets go. From then on, each physics step switches
 * to newCamera, gives the Player's CamSetLocation a target pose, and asks AutoFade to load level
 * with the configured fade times and colour.
 */
using System;
using UnityEngine;


[Serializable]
public class new_game : MonoBehaviour
{

	public GUISkin guiskin;
	public SimpleDictionary store =  new SimpleDictionary();

	public Texture neropix;

	public string level = "";

	public Color col;

	public int fadeInSeconds = 1;
	public int s_out = 2;



	private int show = 0;

   	private int go = 0;

   	public GameObject oldCamera;
   	public GameObject newCamera;

	private int sec = 0;

	void Update() 
	{


		if (Input.GetMouseButtonDown(0))
		{

		RaycastHit hit;
		    if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100.0f)) {               
	        	if (hit.collider == this.gameObject.collider) {

		           show=9999;

			           go=1;

		           global.loadvis = 1;
		           
		           // The delete comes first because File.Copy without an overwrite flag throws
		           // when the target already exists.
		           System.IO.File.Delete(Application.dataPath + "/ctrl.ini");
		           System.IO.File.Copy(Application.dataPath + "/default.ini",Application.dataPath + "/ctrl.ini");

		           store.Load("ctrl.ini");
   				   audio.Play();

		        }
		    }


		}
	}

	void FixedUpdate() 
	{

		if(go > 0)
		{

			oldCamera.SetActive(false);
			newCamera.SetActive(true);
			var gmplayer = (CamSetLocation)GameObject.FindWithTag("Player").GetComponent("CamSetLocation");
			gmplayer.CamNextLocation = new Vector3 (93.34491f, 44.33214f, 41.57707f);
			gmplayer.CamNextRotation = Quaternion.Euler(0, 90, 0);

			AutoFade.LoadLevel(level, fadeInSeconds, s_out, col);


		}

	}



	public void Main()
	{


	}
}

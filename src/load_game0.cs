/*
 * Restores a saved game. The slot button in OnGUI calls load, which copies save[cursave].ini over
 * ctrl.ini, reads @global stats from it and starts the ss frame counter. cursave is never assigned
 * in this class, so it stays 0. Two Update calls later, pos_cam passes the saved camera pose to
 * the player's CamSetLocation and fades into the saved level. Main fills d from save[0].ini; Start
 * reads its data entry as the button label.
 */
using UnityEngine;

[System.Serializable]
public class load_game0 : MonoBehaviour
{
	public GUISkin guiskin;
	public GUISkin guiskin_small;
	public SimpleDictionary d=new SimpleDictionary();
	
	private string lev="";
	
	private Vector3 pos;
	private Quaternion rot;
	
	private int cursave;
	private string data="";
	
	private int ss;
	
	public GameObject cam_o;
	public GameObject cam_n;
	
	public virtual  void  Start ()
	{
		data=d.Get("data");
	}
	
	public virtual  void  load ()
	{
	@global.loadvis=1;
	print("butt");
		d.Load("save["+cursave+"].ini");
		// Deleting first lets File.Copy succeed, since without an overwrite flag it throws if
		// ctrl.ini already exists.
		System.IO.File.Delete(Application.dataPath+"/ctrl.ini");
		
		System.IO.File.Copy(Application.dataPath+"/save["+cursave+"].ini",Application.dataPath+"/ctrl.ini");
		
		d.Load("ctrl.ini");
		
		
		// Values parse as floats and, except vita, are truncated to int; a non-numeric entry makes
		// float.Parse throw.
		@global.vita=float.Parse(d.Get("egrf"));
		
		@global.battery=(int)float.Parse(d.Get("bttek"));
		
		@global.lucecam=(int)float.Parse(d.Get("lccmam"));
		
		@global.hailaluce=(int)float.Parse(d.Get("hllcma"));
		
		@global.pala=(int)float.Parse(d.Get("plsfgt"));
		
		@global.phot=(int)float.Parse(d.Get("pohtpk"));
		
		@global.keys=(int)float.Parse(d.Get("nkscp"));
		
		if(@global.keys<0)@global.keys=0;
		
		ss=1;


	}
	
	public virtual  void  Update ()
	{
	// load leaves ss at 1, and Updates raise it to 2, then 3, so pos_cam runs once.
	if(ss>0)ss++;
	if(ss==3)
		pos_cam();
	}
	
	
	public virtual  void  pos_cam ()
	{
		string posText=d.Get("cmp");
		string rotText=d.Get("cmr");
		string levelText=d.Get("cml");
		
		cam_o.SetActive(false);
		cam_n.SetActive(true);
		Vector3 pos2=parseVector3(posText);
		Quaternion rot2=parseQuaternion(rotText);
		
		// Needs a Player-tagged object with CamSetLocation, or camSetLocation is null.
		CamSetLocation camSetLocation=GameObject.FindWithTag("Player").GetComponent("CamSetLocation") as CamSetLocation;
		camSetLocation.CamNextLocation=pos2;
		// Keeps only the yaw of the saved rotation, so any tilt is dropped.
		camSetLocation.CamNextRotation=Quaternion.Euler(0,rot2.eulerAngles.y,0);
		AutoFade.LoadLevel(levelText,1,2,Color.black);
		
		
	}
	
	
	
	
	
	public virtual  void  OnGUI ()
	{
	// load sets loadvis to 1, which hides the button.
	if(ss==0 && @global.loadvis==0 && @global.canclick==0){
		GUI.skin=guiskin;
	// A slot whose data reads empty ignores the click.
	if(GUI.Button(new Rect(Screen.width-600,300,500,40),"SAVE SLOT 1 :  "+data))
		if(data!="empty") load();
		}
		
	}
	
	
	public virtual  Vector3  parseVector3 ( string sourceString )
	{
		Vector3 m_v3 = new Vector3();
		// Expects Vector3.ToString output: for "(1.5, 2.0, 3.0)" the brackets are dropped and a
		// comma split gives 1.5, 2.0 and 3.0.
		string strippedString = sourceString.Substring(1,sourceString.Length-2);
		string[] arrayOfStrings = strippedString.Split(","[0]);
		m_v3.x = float.Parse(arrayOfStrings[0]);
		m_v3.y = float.Parse(arrayOfStrings[1]);
		m_v3.z = float.Parse(arrayOfStrings[2]);
		return m_v3;
	}
	
	public virtual  Quaternion  parseQuaternion ( string sourceString )
	{
		Quaternion m_q = new Quaternion();
		// Same format with four parts, taken in x, y, z, w order.
		string strippedString = sourceString.Substring(1,sourceString.Length-2);
		string[] arrayOfStrings= strippedString.Split(","[0]);
		m_q.x=float.Parse(arrayOfStrings[0]);
		m_q.y=float.Parse(arrayOfStrings[1]);
		m_q.z=float.Parse(arrayOfStrings[2]);
		m_q.w=float.Parse(arrayOfStrings[3]);
		return m_q;
	}
	
	
	public virtual  void  Main ()
	{
	d.Load("save[0].ini");
	}
}

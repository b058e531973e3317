/*
 * A left click on this collider within 1.6 units stores keyid as 1 in ctrl.ini, plays the sound
 * and runs onpull. onpull activates objs and sets abbassato, which stops further pulls. Main
 * reruns onpull when the file already holds the flag.
 */
using UnityEngine;

[System.Serializable]
public class leverpull : MonoBehaviour
{	
	public SimpleDictionary d=new SimpleDictionary();
	
	public GameObject[] objs;
	public string keyid="";
	
	private int abbassato=0;
	
	public virtual  void  Update ()
	{
	if(abbassato==0)
		if(Input.GetMouseButton(0))
		{
			RaycastHit hit;
			if ( Physics.Raycast ( Camera.main.ScreenPointToRay (Input.mousePosition), out hit, 1.6f) && hit.collider == gameObject.collider )
			{
				d.Load("ctrl.ini");
				d.Set(keyid,"1");
				d.Save("ctrl.ini");
				audio.Play();
				onpull();
			}
		}

	}
	
	public virtual  void  onpull ()
	{
		for(int i=0;i<objs.Length;i++)objs[i].SetActive(true);
		animation.Play("leverpull");
		abbassato=1;
	}
	
	public virtual  void  Main ()
	{
		d.Load("ctrl.ini");
		if(d.Get(keyid)=="1")onpull();
	}
}

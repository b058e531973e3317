/*
 * Reloads ctrl.ini every frame until all five listed keys read "1", then replaces canco with
 * cancn.
 */
using UnityEngine;

[System.Serializable]
public class garage_activ_72 : MonoBehaviour
{
	public GameObject canco;
	public GameObject cancn;
	public SimpleDictionary config = new SimpleDictionary();
	int fatto;

	public virtual void Update()
	{
		if(fatto == 0)
		{
			config.Load("ctrl.ini");
			if(config.Get("s72wr22o") == "1" && config.Get("s72wvvro") == "1" && config.Get("s7v2grow") == "1" && config.Get("sw7rvlv1") == "1" && config.Get("sw7cvlv2") == "1") 
			{ 
				cancn.SetActive(true); 
				canco.SetActive(false);
				// fatto ends the polling, so the file is not read again and the swap is not
				// repeated.
				fatto = 1; 
			}
		}
	}
	public virtual void Main() { config.Load("ctrl.ini"); }
}

/*
 * Reloads ctrl.ini every frame until both listed keys read "1". It then swaps garo and geno for
 * garn and genn and shows blood.
 */
using UnityEngine;

[System.Serializable]
public class garage_activ : MonoBehaviour
{
	public GameObject garo;
	public GameObject garn;
	public GameObject geno;
	public GameObject genn;
	public GameObject blood;
	public SimpleDictionary config = new SimpleDictionary();
	int fatto;

	public virtual void Update()
	{
		if(fatto == 0)
		{
			config.Load("ctrl.ini");
			if(config.Get("rvs5eer") == "1" && config.Get("rvsw3oa1") == "1") 
			{ 
				garo.SetActive(false); 
				garn.SetActive(true);
				geno.SetActive(false); 
				genn.SetActive(true);
				blood.SetActive(true);
				// Setting fatto means the swap runs only once and the file is no longer read each
				// frame.
				fatto = 1; 
			}
		}
	}
	public virtual void Main() { config.Load("ctrl.ini"); }
}

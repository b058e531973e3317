/*
 * Reloads ctrl.ini every frame until "rvsw3oa1" reads "1", then shows all three pipes once and
 * stops polling. garage_activ also waits on this key.
 */
using UnityEngine;

[System.Serializable]
public class valve1_activ : MonoBehaviour
{
	public GameObject Pipe1;
	public GameObject Pipe2;
	public GameObject Pipe3;
	public SimpleDictionary config = new SimpleDictionary();
	int fatto;
	
	public virtual void Update()
	{
		if(fatto == 0)
		{
			config.Load("ctrl.ini");
			if(config.Get("rvsw3oa1") == "1") 
			{ 
				Pipe1.SetActive(true); 
				Pipe2.SetActive(true);
				Pipe3.SetActive(true);
				fatto = 1; 
			}
		}
	}
	public virtual void Main() { config.Load("ctrl.ini"); }
}

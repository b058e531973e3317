/*
 * Polls ctrl.ini every frame until "rvs5eer" reads "1", then shows both pipes and sets fatto so
 * the check stops running.
 */
using UnityEngine;

[System.Serializable]
public class valve2_activ1 : MonoBehaviour
{
	public GameObject Pipe1;
	public GameObject Pipe2;
	public SimpleDictionary config = new SimpleDictionary();
	int fatto;
	
	public virtual void Update()
	{
		if(fatto == 0)
		{
			config.Load("ctrl.ini");
			if(config.Get("rvs5eer") == "1") 
			{ 
				Pipe1.SetActive(true); 
				Pipe2.SetActive(true);
				fatto = 1; 
			}
		}
	}
	public virtual void Main() { config.Load("ctrl.ini"); }
}

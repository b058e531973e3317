/*
 * Reloads ctrl.ini every frame so that flags saved by other scripts show up. Once all four listed
 * keys read "1", it hides doordx, and fatto stops any further polling.
 */
using UnityEngine;

[System.Serializable]
public class check_4keys : MonoBehaviour
{
	public GameObject doordx;
	public SimpleDictionary config = new SimpleDictionary();
	int fatto;

	public virtual void Update()
	{
		if(fatto == 0)
		{
			config.Load("ctrl.ini");
			if(config.Get("ksww3s") == "1" && config.Get("kswe5s") == "1" && config.Get("kswex10s") == "1" && config.Get("knww4s") == "1") { doordx.SetActive(false); fatto = 1; }
		}
	}
	public virtual void Main() { config.Load("ctrl.ini"); }
}

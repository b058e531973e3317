/*
 * When an object tagged "teddyhead" enters the trigger, stores keyid as "1" in ctrl.ini, hides
 * that head, plays the audio and calls onDestroy. onDestroy shows teddyin and EffectObject and
 * then destroys this object. Main calls onDestroy straight away when the flag is already saved.
 */
using UnityEngine;

[System.Serializable]
public class TeddyHeadTrigger : MonoBehaviour
{
	public GameObject teddyin;
	public GameObject EffectObject;
	public GameObject testa;
	public string keyid = "";
	public SimpleDictionary config = new SimpleDictionary();
	public static int app_piatto;
	
	int fatto;
	
	public virtual void Update()
	{
		if(fatto == 1) testa.SetActive(false);
	}
	
	public virtual void OnTriggerEnter(Collider other)
	{
		if(other.tag == "teddyhead") { config.Load("ctrl.ini"); config.Set(keyid, "1"); config.Save("ctrl.ini"); other.gameObject.SetActive(false); audio.Play(); onDestroy(); }
	}

	public virtual void onDestroy() 
	{ 
		fatto = 1; 
		teddyin.SetActive(true); 
		EffectObject.SetActive(true);
		UnityEngine.Object.Destroy(gameObject);
	}
	
	public virtual void Main()
	{
		config.Load("ctrl.ini"); 
		if(config.Get(keyid) == "1") onDestroy();
	}
}

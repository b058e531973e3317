/*
 * On Start, hides the Player-tagged object. It then types testo out one character per physics
 * step, and OnGUI draws the text centred with guiskin. After the whole string is shown, show
 * counts down from 2200 steps. When it reaches zero, the text is cleared and nothing more is
 * drawn.
 */
using UnityEngine;

[System.Serializable]
public class say_text_end2 : MonoBehaviour
{
	public GUISkin guiskin;
	int show = 2200;
	float pp;
	string testo = "";
	string text = "";
	public SimpleDictionary config = new SimpleDictionary();
	int sec;
	public virtual void Start()
	{
		GameObject.FindWithTag("Player").SetActive(false);
		config.Load("ctrl.ini");
		testo = "It was not nothing left here, everything had been drained.\n                                                                                                                                                                   \nDesert.\nThis world has become like a desert, and as such, so is my heart.\n\n[9]";
	}

	public virtual void FixedUpdate()
	{
		// pp keeps growing past testo.Length, so the countdown starts only after every character
		// has been appended.
		if(show > 0 && pp >= testo.Length) show--;
		if(show <= 0)
		{
			text = "";
			pp = 0;
		}
		if(show > 0)
		{
			
			if(pp < testo.Length) text += testo[(int)pp];
			pp++;
		}
	}
	
	public virtual void OnGUI()
	{
		if(show > 0)
		{
			GUI.skin = guiskin;
			GUI.skin.label.alignment = TextAnchor.MiddleCenter;
			GUI.color = Color.white;
			GUI.Label(new Rect((Screen.width / 2) - (600), Screen.height / 2 - 400, 1200, 1000), text);
			GUI.skin.label.alignment = TextAnchor.UpperLeft;
		}
	}

	public virtual void Main(){
	}
}

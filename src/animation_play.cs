/*
 * Every Update sets the clip named anim to loop and calls Play on it.
 */
using System;
using UnityEngine;

[Serializable()]
public class animation_play : MonoBehaviour
{
	public string anim = "";

	public virtual void Update()
	{
		animation[anim].wrapMode = WrapMode.Loop;
		animation.Play(anim);
	}

	public virtual void Main()
	{
	}
}

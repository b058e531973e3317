/*
 * Plays the clip named anim a single time, with WrapMode.Once, when the component starts.
 */
using System;
using UnityEngine;

[Serializable()]
public class animation_play_once : MonoBehaviour
{
	public string anim = "";

	public virtual void Start()
	{
		animation[anim].wrapMode = WrapMode.Once;
		animation.Play(anim);
	}

	public virtual void Main()
	{
	}
}

/*
 * Empty behaviour: Start, Update and Main have no body, so it does nothing.
 */
using System;
using UnityScript.Lang;
using Boo.Lang;

[global::System.Serializable]
public class load_game_slot : global::UnityEngine.MonoBehaviour
{
	public load_game_slot()
	{
	}

	public virtual void Start()
	{
	}

	public virtual void Update()
	{
	}

	public virtual void Main()
	{
	}
}

/*
 * An empty component: it defines only a Main method with no body.
 */
using System;
using UnityEngine;

[Serializable]
public class prova_crouch : MonoBehaviour
{
	public virtual void Main()
	{
	}
}

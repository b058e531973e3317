using System;
using UnityEngine;

/// <summary>
/// On the Player: the pose it takes when the next level has loaded. new_game, the doors and the
/// load slots set it before they fade to another level.
/// </summary>
[Serializable]
public class CamSetLocation : MonoBehaviour
{
	public Vector3 CamNextLocation;
	public Quaternion CamNextRotation = Quaternion.identity;

	public void Awake()
	{
		DontDestroyOnLoad(gameObject);
	}

	public void OnLevelWasLoaded(int level)
	{
		transform.position = CamNextLocation;
		transform.rotation = CamNextRotation;
	}
}

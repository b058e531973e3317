using System;
using UnityEngine;

/// <summary>
/// Values count from 0 in the order listed, so reordering changes their numbers.
/// </summary>
[Serializable]
public enum Page
{
	None,
	Main,
	Options,
	Credits,
}

[Serializable]
public enum ConstraintAxis
{
	X,
	Y,
	Z,
}

[Serializable]
public enum ControlState
{
	WaitingForFirstTouch,
	WaitingForSecondTouch,
	MovingCharacter,
	WaitingForMovement,
	ZoomingCamera,
	RotatingCamera,
	WaitingForNoFingers,
}

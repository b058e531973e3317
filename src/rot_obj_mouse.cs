using System;
using UnityEngine;

[Serializable]
public class rot_obj_mouse : MonoBehaviour
{
	public Vector3 mouse_pos;
	public Transform target;
	public Vector3 object_pos;
	public float angle;

	public virtual void Update()
	{
		mouse_pos = Input.mousePosition;
		mouse_pos.z = 5.23f;
		object_pos = Camera.main.WorldToScreenPoint(target.position);
		mouse_pos.x = mouse_pos.x - object_pos.x;
		mouse_pos.y = mouse_pos.y - object_pos.y;
		// Rad2Deg converts radians to degrees; for example, a mouse straight above the target
		// gives 90.
		angle = Mathf.Atan2(mouse_pos.y, mouse_pos.x) * Mathf.Rad2Deg;
		transform.rotation = Quaternion.Euler(new Vector3(0, 0, angle));
	}

	public virtual void Main()
	{
	}
}

/*
 * Each frame, snaps this object to the main camera's position, then spins it.
 */
using UnityEngine;
    
[System.Serializable]
public class SimpleObjectRotation : MonoBehaviour {
    public float rotate = 1.0F;

    void Update () {
        Vector3 position = Camera.main.transform.position;
        transform.position = new Vector3(position.x, position.y, position.z);      
        // rotate is in degrees per second around the local Y axis.
        transform.Rotate(0, rotate * Time.deltaTime, 0);
    }
}

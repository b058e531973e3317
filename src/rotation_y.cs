/*
 * Spins this object about its local Z axis at rotate degrees per second.
 */
using UnityEngine;
    
[System.Serializable]
public class rotation_y : MonoBehaviour {
    public float rotate = 1.0F;
    
    void Update () {
        transform.Rotate(new Vector3(0, 0, rotate * Time.deltaTime));
    }
}

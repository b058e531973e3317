/*
 * Each frame, copies the main camera's world position onto this object so it follows the camera.
 */
using UnityEngine;
    
[System.Serializable]
public class pos_c : MonoBehaviour {
    public GameObject Target;

    void Update () {
        Vector3 position = Camera.main.transform.position;
        transform.position = new Vector3(position.x, position.y, position.z);         
    }

}

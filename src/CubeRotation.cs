using UnityEngine;

public class CubeRotation : MonoBehaviour {
    //effetto di rotazione necessario nel menu
    public float speed = 120f;

    void Start () {
    
    }
    void Update () {
        // Turns at a steady rate whatever the frame rate, because the speed is scaled by
        // deltaTime.
        transform.Rotate(speed*Time.deltaTime, speed*Time.deltaTime, 0f);
    }
}

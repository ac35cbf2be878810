/*
 * Turns this object by mouse movement scaled by speed while any mouse button is held; LoadMenu
 * opens the Menu scene.
 */
using UnityEngine;

public class CameraRotation : MonoBehaviour {
	public Camera cam;
    public float speed = 40;

	void Start () {
	
	}
	

	void Update () {
        if(Input.GetMouseButton(0) || Input.GetMouseButton(1) || Input.GetMouseButton(2))
            this.transform.Rotate(Input.GetAxis("Mouse_Y") * speed, Input.GetAxis("Mouse_X") * speed, 0);
	}
	
	public void LoadMenu() {
		Application.LoadLevel ("Menu");
	}
}

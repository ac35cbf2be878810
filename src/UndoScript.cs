/*
 * On each left mouse press, casts a ray from cam through the pointer and undoes the last recorded
 * turn when the first collider hit is tagged "undo".
 */
using UnityEngine;

public class UndoScript : MonoBehaviour {
    public Camera cam;
    public GameObject cube;

    void Start() {
    }

    void Update() {
        if(Input.GetMouseButtonDown(0)) {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if(Physics.Raycast(ray, out hit)) {
                if(hit.collider.tag == "undo") {
                    cube.GetComponent<CubeMovements>().Undo();
                }
            }
        }
    }
}

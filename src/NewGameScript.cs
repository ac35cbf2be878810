/*
 * On each left mouse press, casts a ray from cam through the pointer and starts a new game on
 * Cube's CubeMovements when the first collider hit is tagged "new_game".
 */
using UnityEngine;

public class NewGameScript : MonoBehaviour {
    public Camera cam;
    public GameObject Cube;

    void Start() {
    }

    void Update() {
        if(Input.GetMouseButtonDown(0)) {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if(Physics.Raycast(ray, out hit)) {
                if(hit.collider.tag == "new_game") {
                    Cube.GetComponent<CubeMovements>().NewGame();
                }
            }
        }
    }
}

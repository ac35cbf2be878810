/*
 * On each left mouse press, casts a ray from cam through the pointer and asks cube's CubeMovements
 * to shuffle when the first collider hit is tagged "shuffle".
 */
using UnityEngine;

public class ShuffleScript : MonoBehaviour {   
    public Camera cam;
    public GameObject cube;

    void Start() {
    }

    void Update() {
        if(Input.GetMouseButtonDown(0)) {
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);
            RaycastHit hit;
            if(Physics.Raycast(ray, out hit)) {
                if(hit.collider.tag == "shuffle") {
                    cube.GetComponent<CubeMovements>().Shuffle();
                }
            }
        }
    }
}

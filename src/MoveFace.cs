using UnityEngine;

public class MoveFace : MonoBehaviour {
    public Camera cam; //prelevo i dati sulla camera inquadrante il cubo

	public string face; //da editor di unity devo impostare la facia del cubo assegnata a questo bottone
	public string objTag; //nonché il tag dell'oggetto da colpire
    public GameObject cube; //il cubo base di gioco
			
	Faces library;
	
	void Start () {
		library = new Faces ();	
	}
	
	void Update () {
        // Left click turns the face with code 0.
        if(Input.GetMouseButtonUp(0)) { //pressione del touch/mouse sinistro
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);//estraggo la linea tra il punto su cui ho cliccato e la camera
            RaycastHit hit; //mi serve un oggetto in cui salvare l'hit della raycast
            if(Physics.Raycast(ray, out hit))
                if(hit.collider.tag == objTag) //oggetto tag impostato a piacere sull'editor di unity 
                    cube.GetComponent<CubeMovements>().Move(library.GetValuesByFace(face, 0), true);
        } else if(Input.GetMouseButtonUp(1)) { //pressione del mouse destro
            Ray ray = cam.ScreenPointToRay(Input.mousePosition);//estraggo la linea tra il punto su cui ho cliccato e la camera
            RaycastHit hit; //mi serve un oggetto in cui salvare l'hit della raycast
            if(Physics.Raycast(ray, out hit))
                if(hit.collider.tag == objTag) //oggetto tag impostato a piacere sull'editor di unity 
                    cube.GetComponent<CubeMovements>().Move(library.GetValuesByFace(face, 1), true);
        }
	}
}

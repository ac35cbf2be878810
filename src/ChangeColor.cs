/*
 * A left click whose ray hits a collider tagged "cube" plus type calls Execute. Execute finds each
 * active, untagged object named after a face and looks up the slot of its texture name in any set.
 * It then puts that slot from the set chosen by type on the object.
 */
using UnityEngine;

public class ChangeColor : MonoBehaviour {
    public Texture[] Faces1, Faces2, Faces3;
    public int type;
	public Camera cam;

	void Start () {
	
	}

    public void Execute() {
		Debug.Log ("layout");
		GameObject[] Objs=FindObjectsOfType<GameObject>() ;

        foreach (GameObject r in Objs)
            if (r.activeInHierarchy && isFace(r.name, r.tag))
            {
                // A type outside 1 to 3 changes nothing.
                if (type == 1) r.GetComponent<Renderer>().materials[0].mainTexture = Faces1[PosOfColor(r.GetComponent<Renderer>().materials[0].mainTexture.name)];
                if (type == 2) r.GetComponent<Renderer>().materials[0].mainTexture = Faces2[PosOfColor(r.GetComponent<Renderer>().materials[0].mainTexture.name)];
                if (type == 3) r.GetComponent<Renderer>().materials[0].mainTexture = Faces3[PosOfColor(r.GetComponent<Renderer>().materials[0].mainTexture.name)];
            }
    }

    private bool isFace(string face, string tag)
    {
        return (face == "front" || face == "back" || face == "down" || face == "top" || face == "right" || face == "left") && tag == "Untagged";
    }

    /// <summary>
    /// The sets are treated as parallel, so a texture named like Faces2[3] is replaced by Faces1[3]
    /// when type is 1.
    /// </summary>
    private int PosOfColor(string color)
    {
        int i = 0;
        // The faces may show any of the three sets, so all are searched; returns 7 when no name in
        // the first seven entries matches.
        while (i < 7 && Faces1[i].name != color && Faces2[i].name != color && Faces3[i].name != color) i++;

        return i;

    }

	void Update () {
		// Only the frame the left button goes down counts. No hit, or a hit with another tag, does
		// nothing.
		if (Input.GetMouseButtonDown (0)) {
			Ray ray = cam.ScreenPointToRay (Input.mousePosition);
			RaycastHit hit;
			if (Physics.Raycast (ray, out hit))
				if(hit.collider.tag=="cube"+type)
					Execute();
		}
	}
    
}

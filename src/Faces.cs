using UnityEngine;
using System;
using System.Collections.Generic;

public class Faces { 
	private List<HistoryType> faces = new List<HistoryType>();
	private string last = "NULL";

    /// <summary>
    /// Each face has two entries, code 0 and its reverse code 1, and the angles of the two are
    /// exact negatives of each other.
    /// </summary>
    public Faces () {
        //nome della faccia, gradi di rotazione in x, gradi in y, gradi in z e senso della rotazione (0 = antiorario, 1 = orario)
		faces.Add(new HistoryType("Front", 0, 0, 90, 0));
        faces.Add(new HistoryType("Front", 0, 0, -90, 1));
        faces.Add(new HistoryType("Back", 0, 0, -90, 0));
        faces.Add(new HistoryType("Back", 0, 0, 90, 1));
        faces.Add(new HistoryType("Left", 90, 0, 0, 0));
        faces.Add(new HistoryType("Left", -90, 0, 0, 1));
        faces.Add(new HistoryType("Right", -90, 0, 0, 0));
        faces.Add(new HistoryType("Right", 90, 0, 0, 1));
        faces.Add(new HistoryType("Up", 0, 90, 0, 0));
        faces.Add(new HistoryType("Up", 0, -90, 0, 1));
        faces.Add(new HistoryType("Down", 0, -90, 0, 0));
        faces.Add(new HistoryType("Down", 0, 90, 0, 1));
        faces.Add(new HistoryType("Center", 0, 0, 90, 0));
        faces.Add(new HistoryType("Center", 0, 0, -90, 1));
        faces.Add(new HistoryType("Middle", -90, 0, 0, 0));
        faces.Add(new HistoryType("Middle", 90, 0, 0, 1));
        faces.Add(new HistoryType("Equator", 0, 90, 0, 0));
        faces.Add(new HistoryType("Equator", 0, -90, 0, 1));
	}

    /// <summary>
    /// There is no bounds check, so an unknown face or code runs past the end of the list and
    /// throws.
    /// </summary>
    public HistoryType GetValuesByFace(string face, int code) {
        int i = 0;
        while(faces[i].face != face || faces[i].code != code) {
            i++;
        }
        // A copy is returned so that callers, such as Undo negating the angles, never change the
        // shared table.
        return faces[i].Copy();
    }

    /// <summary>
    /// Returns the first entry with matching angles; Front and Center share the same angles, so
    /// Front is always returned for them.
    /// </summary>
    public HistoryType GetValuesByRotation(int x, int y, int z){
        int i = 0;
        while(faces[i].x != x || faces[i].y != y || faces[i].z != z) {
            i++;
        }
        return faces[i].Copy();
    }

	public HistoryType RandomFace () {
        int idx; //numero a caso
		do {
			// Range with ints excludes the upper bound, so idx is 0 to 10, covering the outer
			// faces plus Center code 0.
			idx = UnityEngine.Random.Range(0, faces.Count-7); //nonostante la lista abbia 18 valori al suo interno, ne prendo solo 11, evitando di ritrovare facce opposte
		} while (faces[idx].face == last); //continuo ad estrarre finchè la faccia nuova non è diversa da quella vecchia
        
		last = faces[idx].face; 
		// Unlike GetValuesByFace, this returns the shared entry itself and not a copy.
		return faces[idx]; 
	}

    //passo ORIENTATO il nome della faccia in ingresso e in uscita mi ritrovo le 9 coordinate da muovere perché la faccia 
    //superiore sia in condizione di rotazione possibile.
    public static void CubesMoved (string face, out int[] Vet) {
        //confronto se il nome della faccia in ingresso è equivalente a quella della faccia da mandare in uscita
        //e assegno i numeri da restituire conoscendo a priori l'ordine in senso orario delle bandiere sul tavolo
        //del computer.
        if(face == "Front")
            Vet = new int[] {0, 1, 2, 3, 4, 5, 6, 7, 8};
        else if (face == "Right")
            Vet = new int[] {2, 11, 20, 5, 14, 23, 8, 17, 26};
        else if(face == "Left")
            Vet = new int[] {18, 9, 0, 21, 12, 3, 24, 15, 6};
        else if(face == "Down")
            Vet = new int[] {6, 7, 8, 15, 16, 17, 24, 25, 26};
        else if(face == "Up")
            Vet = new int[] {18, 19, 20, 9, 10, 11, 0, 1, 2};
        else if(face == "Back")
            Vet = new int[] {20, 19, 18, 23, 22, 21, 26, 25, 24};
        else if(face == "Middle")
            Vet = new int[] {1, 10, 19, 4, 13, 22, 7, 16, 25};
        else if(face == "Center")
            Vet = new int[] {9, 10, 11, 12, 13, 14, 15, 16, 17};
        else if(face == "Equator")
            Vet = new int[] {21, 22, 23, 12, 13, 14, 3, 4, 5};
        else 
            Vet = new int[9];
    }
}

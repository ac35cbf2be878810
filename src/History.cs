using UnityEngine;
using System;
using System.Collections.Generic;

public class History { //moves history
    private List<HistoryType> VetHistory;
    private HistoryType Last;
    /// <summary>
    /// NumMov always equals the length of VetHistory, so the newest move sits at index NumMov - 1.
    /// </summary>
    private int NumMov;

    public History() {
        VetHistory = new List<HistoryType>();
        NumMov = 0;
    }

    public void AddMove (string face, int x, int y, int z, int code) {
        VetHistory.Add(new HistoryType(face, x, y, z, code));
        NumMov++;	
    }

    /// <summary>
    /// Pops the newest move, and returns null when the history is empty.
    /// </summary>
    public HistoryType Undo () {
        if(NumMov > 0) {
            NumMov--;
            Last = VetHistory[NumMov].Copy();
            // Remove deletes the first element equal to the one given; because HistoryType keeps
            // reference equality, that is this exact entry.
            VetHistory.Remove(VetHistory[NumMov]);
            return Last; //oggetto tipo HistoryType con le informazioni del movimeto da invertire
        } else {
            return null;
        }
    }

    //Metodo per sapere se la storia è vuota o meno
    public int NumberOfMovement() { //standard concept
        return NumMov;
    }

    //"autodistruzione" della storia
    public void Destroy () { //standard concept
        // Empties the history one move at a time through Undo.
        while(NumMov > 0)
            this.Undo();
        
    }
}

public class HistoryType : ICloneable {
    //oggetto necessario perché salvo in una lista la storia delle rotazioni del cubo
    public string face; //nome della faccia mossa
    public int x; //gradi di rotazioni di quella faccia in x
    public int y; //gradi di rotazioni di quella faccia in y
    public int z; //gradi di rotazioni di quella faccia in z
    public int code; //senso di rotazione (0 = antiorario, 1 = orario)
			
    public HistoryType (string face, int x, int y, int z, int code) {
        //pure public constructor
        this.face = face;
        this.x = x;
        this.y = y;
        this.z = z;
        this.code = code;
    }

    public HistoryType Copy () {
        return ((HistoryType) Clone());
    }
    public object Clone () { //metodo di interfaccia è un passaggio di tipo indifferente
        // This is a shallow copy, which is enough because the string is immutable and the other
        // fields are ints.
        return this.MemberwiseClone();
    }
}

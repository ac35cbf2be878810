/*
 * Keeps the visible 3×3×3 cube and the logical RubikCube model in step. Each turn takes the nine
 * slice slots for a face, animates those cubes under a temporary parent and applies the same turn
 * to Cube. It then permutes CubeMatrix so each index again names the object in that slot. Clicks,
 * undo, shuffle, new game and solve all go through Move, whose moving and updated flags refuse a
 * second turn until the animation ends. The counter mov, the History stack and the Timer's s, m
 * and h feed the win panel, its score and the row Save writes to the database.
 */
using UnityEngine;
using System.Collections;
using System;
using System.Collections.Generic;
using UnityEngine.UI;
using System.Data;
using Mono.Data.Sqlite;

public class CubeMovements : MonoBehaviour {
    /// <summary>
    /// Indexed by slot, not by object: after each turn ReOrderCubesVector swaps entries so index k
    /// holds whichever small cube now sits in slot k, which is what the indices from
    /// Faces.CubesMoved point into.
    /// </summary>
    public GameObject[] CubeMatrix;
    public GameObject TimeText, MovementText, NumberMovementBox, SpeedSlider, CompletedBar, StepText, MaxSolveText, YWTime, YWMov, YWScore, YWContainer, YWNick;

    /// <summary>
    /// Hidden clones taken at Start in slot order; StartCubeFunction instantiates from these to
    /// rebuild the cube as it was then.
    /// </summary>
    private GameObject[] AppCubeMatrix = new GameObject[27];
    private GameObject father;
    /// <summary>
    /// moving is true only while a Rotate coroutine runs; executing_algorithm locks shuffle, solve
    /// and reset against one another; restarting makes turns instant; newgame keeps scramble turns
    /// out of the count and history; solving keeps solver turns from lowering the count.
    /// </summary>
    private bool updated = true, moving, executing_algorithm, restarting, newgame, playing, solving;
    /// <summary>
    /// Slot indices of the nine cubes in the slice being turned; they must stay the same until
    /// Rotate has handed those cubes back to father.
    /// </summary>
    private int[] Vet = new int[9];
    /// <summary>
    /// s starts at -1 so the timer's first increment shows 0s.
    /// </summary>
    private int s = -1, mov, m, h, score;
    private string mes;
    private RubikCube Cube = new RubikCube();
    private History Hist = new History();
    private Coroutine timer;

    void Start () {
        AppCubeMatrix.Initialize();

        //invento una base cubo statica
        for(int i = 0; i <= 26; i++) {
            AppCubeMatrix[i] = Instantiate(CubeMatrix[i]);
            AppCubeMatrix[i].SetActive(false);
        }
        StepText.SetActive(false);
        CompletedBar.SetActive(false);

        //salvo il "padre" nel caso in cui venga reso tale un minisottocubo in rotazione
        father = CubeMatrix [0].transform.parent.gameObject;
        //inizializzo il vettore con le posizioni non in movimento
        for(int i = 0; i < 9; i++) {
            Vet [i] = i;
        }
    }

    void Update () {      
        // UNDO is a button name defined in Unity's Input Manager; each release triggers one Undo
        // call.
        if(Input.GetButtonUp("UNDO"))
            Undo();
    }

    void PerformMovOnCube(string face, int x, int y, int z, int cod) {
        string toString = string.Empty;
        for(int i = 0; i < 9; i++)
            toString += Vet[i] + "-";

        Debug.Log("Movimento: " + face + " ; xyz = " + x + "/" + y + "/" + z + "; senso: " + cod + "; VET: " + toString);

        // Only the nine listed names with code 0 or 1 change the model; any other pair leaves Cube
        // as it was.
        if(face == "Front" && cod == 0)
            Cube.F();
        else if(face == "Front" && cod == 1)
            Cube.Fi();
        else if(face == "Back" && cod == 0)
            Cube.B();
        else if(face == "Back" && cod == 1)
            Cube.Bi();
        else if(face == "Left" && cod == 0)
            Cube.L();
        else if(face == "Left" && cod == 1)
            Cube.Li();
        else if(face == "Right" && cod == 0)
            Cube.R();
        else if(face == "Right" && cod == 1)
            Cube.Ri();
        else if(face == "Up" && cod == 0)
            Cube.U();
        else if(face == "Up" && cod == 1)
            Cube.Ui();
        else if(face == "Down" && cod == 0)
            Cube.D();
        else if(face == "Down" && cod == 1)
            Cube.Di();
        else if(face == "Middle" && cod == 0)
            Cube.M();
        else if(face == "Middle" && cod == 1)
            Cube.Mi();
        else if(face == "Center" && cod == 0)
            Cube.C();
        else if(face == "Center" && cod == 1)
            Cube.Ci();
        else if(face == "Equator" && cod == 0)
            Cube.E();
        else if(face == "Equator" && cod == 1)
            Cube.Ei();
    }

    void MoveBody(int x, int y, int z) {
        //questo "puntatore" punterà alla "gabbia" esterna che permetterà le rotazioni
        GameObject rotator = new GameObject();
        rotator.name = "il rotatore";
        
        //metto rotator, che all'inizio non ha nulla, come figlio (secondo grado) di padre per poter muovere la griglia intera
        rotator.transform.parent = father.transform;

        //muovo i cubetti della faccia interessata dal movimento a figli del "puntatore"
        for(int i = 0; i < 9; i++) {
            // Reparenting the nine cubes to rotator lets a single Rotate on it turn the whole
            // slice together.
            CubeMatrix[Vet[i]].transform.parent = rotator.transform;
        }

        //calcolo la velocità di rotazione del cubotto
        int fps = Convert.ToInt32(SpeedSlider.GetComponent<Slider>().maxValue + 1) - Convert.ToInt32(SpeedSlider.GetComponent<Slider>().value);

        // fps is the number of animation steps, slider max + 1 − slider value: with max 10, value
        // 10 gives 1 step (fastest) and value 0 gives 11. It stays at least 1 while the value is
        // inside the slider range, which Rotate's divisions need.
        if(!restarting)
            StartCoroutine(Rotate(rotator, x, y, z, fps));
        else {
            //se sto resettando ometto ogni sorta di efetto visivo
            rotator.transform.Rotate(x, y, z);//muovo il pseudo-padre + figli
            for (int i = 0; i < 9; i++) {   //nel momento in cui rotator cessa di esistere il padre perde anche i figli
                CubeMatrix[Vet[i]].transform.parent = father.transform;
            }
            Destroy (rotator);
        }
    }

    /// <summary>
    /// Spreads the turn over fps frames, each adding angle/fps: 90° in 11 steps is about 8.18° a
    /// frame, adding up to the full turn. moving stays true the whole time, and that is what Move
    /// and the shuffle and solve loops wait on.
    /// </summary>
    IEnumerator Rotate(GameObject obj, int x, int y, int z, int fps) {
        moving = true;

        for(int i = 0; i < fps; i++) {
            obj.transform.Rotate((float)x / fps, (float)y / fps, (float)z / fps);
            // A zero wait resumes on a later frame, so the turn advances one step per frame.
            yield return new WaitForSeconds(0);
        }

        //rimetto i cubetti come appartenenti al cubo 
        for(int i = 0; i < 9; i++) {
            CubeMatrix[Vet[i]].transform.parent = father.transform;
        }

        // The cubes have already been moved back to father, so destroying the empty rotator leaves
        // them in the scene.
        Destroy(obj);
        moving = false;
    }

    /// <summary>
    /// Permutes the nine slots of the turned slice as a quarter turn. For code 0 the object in slot
    /// Vet[6] moves to Vet[0], Vet[8] to Vet[6], Vet[2] to Vet[8] and Vet[0] to Vet[2], and the
    /// edges cycle 3→1, 7→3, 5→7, 1→5. Code 1 runs both cycles backwards, so a 0 followed by a 1
    /// restores the order. Other codes change nothing.
    /// </summary>
    void ReOrderCubesVector(int code) {
        GameObject temp;
        if(code == 0) {
            temp = CubeMatrix[Vet[0]];
            CubeMatrix[Vet[0]] = CubeMatrix[Vet[6]];
            CubeMatrix[Vet[6]] = CubeMatrix[Vet[8]];
            CubeMatrix[Vet[8]] = CubeMatrix[Vet[2]];
            CubeMatrix[Vet[2]] = temp;
            temp = CubeMatrix[Vet[1]];
            CubeMatrix[Vet[1]] = CubeMatrix[Vet[3]];
            CubeMatrix[Vet[3]] = CubeMatrix[Vet[7]];
            CubeMatrix[Vet[7]] = CubeMatrix[Vet[5]];
            CubeMatrix[Vet[5]] = temp;

        } else if(code == 1) {
            temp = CubeMatrix[Vet[0]];
            CubeMatrix[Vet[0]] = CubeMatrix[Vet[2]];
            CubeMatrix[Vet[2]] = CubeMatrix[Vet[8]];
            CubeMatrix[Vet[8]] = CubeMatrix[Vet[6]];
            CubeMatrix[Vet[6]] = temp;
            temp = CubeMatrix[Vet[1]];
            CubeMatrix[Vet[1]] = CubeMatrix[Vet[5]];
            CubeMatrix[Vet[5]] = CubeMatrix[Vet[7]];
            CubeMatrix[Vet[7]] = CubeMatrix[Vet[3]];
            CubeMatrix[Vet[3]] = temp;
        }
    }

    /// <summary>
    /// Does nothing while a turn animates, but refreshes the label at the end either way. newmov
    /// true is a player or shuffle turn: it is counted and recorded unless newgame is set, then
    /// checked for a win. newmov false is an undo or solver turn, which lowers mov only outside
    /// solving.
    /// </summary>
    public void Move(HistoryType move, bool newmov) {   
        if(!moving && updated) {
            updated = false;

            // Must run before MoveBody and ReOrderCubesVector, because both read Vet.
            Faces.CubesMoved(move.face, out Vet);    
            MoveBody (move.x, move.y, move.z);
            // Graphics and model get the same face and code, so the two stay in step.
            PerformMovOnCube(move.face, move.x, move.y, move.z, move.code);

            if(newmov) {
                if(!newgame) {
                    mov++;
                    Hist.AddMove(move.face, move.x, move.y, move.z, move.code);
                }

                //controllo
                if(Cube.isFinished()) {
                    // YouWin reads s, m and h here; playing is cleared only afterwards, so the
                    // timer stops at its next tick.
                    StartCoroutine(Completed("You Win!", false));
                    YouWin();
                    playing = false;
                }
            } else if(!solving) {
                mov--;
            }
            //alla fine dell'operazione riordino i cubetti nel'array di GameObject per mantenere la catena dei cubi in ordine
            ReOrderCubesVector(move.code);
        
            updated = true;
        }
        MovementText.GetComponent<Text>().text = "Movimenti : " + mov;
    }

    public void Undo() {
        if(Hist.NumberOfMovement() > 0 && !moving && updated) {
            // Pops the newest recorded turn. The inverse negates every angle and flips code, so
            // Front (0, 0, 90, code 0) becomes (0, 0, −90, code 1), the other Front entry in
            // Faces.
            HistoryType Temp =  Hist.Undo();
            //scambio le coordinate di rotazione per tornare alla mossa iniziale
            Temp.x = -Temp.x;
            Temp.y = -Temp.y;
            Temp.z = -Temp.z;
            //scambio il senso di rotazione per tornare alla mossa iniziale
            if(Temp.code == 1)
                Temp.code = 0;
            else
                Temp.code = 1;

            // newmov false keeps the reversed turn out of History and lowers mov by one.
            Move(Temp, false);
        }
    }

    public void Shuffle () {
        if(!executing_algorithm) {
            StartCoroutine(VisualShuffle());
        } else
            Debug.Log("Il cubo sta già eseguendo un algoritmo, aspettarne la fine");
    }

    IEnumerator VisualShuffle() {
        // Convert.ToInt32 throws on a non-numeric box, which ends the coroutine before any UI
        // changes.
        int nummov = Convert.ToInt32(NumberMovementBox.GetComponent<InputField>().text.ToString());
        StepText.SetActive(true);
        CompletedBar.SetActive(true);
        StepText.GetComponent<Text>().text = "Shuffling...";
        StepText.GetComponent<Text>().color = Color.yellow;
        CompletedBar.GetComponent<Slider>().value = 0;
        CompletedBar.GetComponent<Slider>().maxValue = nummov;
        CompletedBar.GetComponent<Slider>().fillRect.GetComponent<Image>().color = Color.yellow;
            
        executing_algorithm = true;
        Faces library = new Faces();

        if(!moving && updated) {
            int movimenti = 1;
            // Shuffle turns are new moves, so they count towards mov, go into History and can be
            // undone. The loop yields until each animation ends, because Move ignores calls while
            // moving.
            while(movimenti <= nummov) {
                if(!moving) {
                    CompletedBar.GetComponent<Slider>().value = movimenti;
                    // Faces.RandomFace never returns the same face name twice in a row.
                    Move(library.RandomFace(), true);
                    while(moving) {
                        yield return new WaitForSeconds(0.01f);
                    }
                    movimenti++;
                }
            }
        }

        CompletedBar.GetComponent<Slider>().fillRect.GetComponent<Image>().color = Color.green;
        StepText.GetComponent<Text>().color = Color.green;
        StepText.GetComponent<Text>().text = "Completed!";
        // The green "Completed!" stays up for one second before the lock is released.
        yield return new WaitForSeconds(1f);
        executing_algorithm = false;
        StepText.SetActive(false);
        CompletedBar.SetActive(false);
    }

    /// <summary>
    /// Rebuilds cube, model, history and counter only when no shuffle or solve holds
    /// executing_algorithm; the log line runs either way.
    /// </summary>
    private void StartCubeFunction() {
        if(!executing_algorithm) {
            //elimino il vecchio cubo 
            for(int i = 0; i <= 26; i++) {
                Destroy(CubeMatrix[i]);
                //invento tanti cubi quanti sono i cubi del cubo di Rubik, fissi nello spazio
                CubeMatrix[i] = Instantiate(AppCubeMatrix[i]);
                CubeMatrix[i].SetActive(true);
            }
        
            // The model is reset only with the visible cube, so a running shuffle or solve keeps
            // the two in step.
            //Setto il cubo a completo
            Cube.Start();

            //setto il numero di movimenti a 0
            Hist.Destroy();
            // History is emptied just above, so Undo cannot step back past the reset.
            mov = 0;
            //setto la grafica del numero di movimenti
            MovementText.GetComponent<Text>().text = "Movimenti : 0";
        }

        Debug.Log("Startcube bastardo");
    }

    public void StartCube() {
        // Clearing playing lets the running Timer leave its loop after its current second, so the
        // next NewGame starts a fresh one.
        playing = false;
        TimeText.GetComponent<Text>().text = "Tempo : Non avviato";
        StartCubeFunction();
    }

    public void NewGame() {
        Debug.Log("New Game");
        if(MaxSolveText.GetComponent<InputField>().text.ToString() == string.Empty)
            MaxSolveText.GetComponent<InputField>().text = "7";
        // Parsed before any state changes, so a non-numeric box throws and leaves the game as it was.
        int maxMov = Convert.ToInt32(MaxSolveText.GetComponent<InputField>().text.ToString());
        TimeText.GetComponent<Text>().text = "Tempo : 0s";
        // newgame stays true through the scramble, so those turns are neither counted nor
        // recorded.
        newgame = true;
        Faces library = new Faces();
        StartCubeFunction();

        if(!executing_algorithm) {
            // With restarting set, MoveBody turns instantly without a coroutine. moving therefore
            // stays false, and each Move in the loop below passes its guard within this same
            // frame.
            restarting = true;

            executing_algorithm = true;
            if(!moving && updated) {
                for(int i = 0; i < maxMov; i++) {
                    // With the default box value of 7 this makes seven random instant turns.
                    Move(library.RandomFace(), true);
                }
            }
            executing_algorithm = false;

            restarting = false;

            // The Timer coroutine is started only once; if it is already running, it is reset
            // through s, m and h instead of starting a second one. One that a solve or win stopped
            // may still be waiting out its second, so it is stopped before the new one starts.
            if(!playing) {
                Debug.Log("playing = false");
                playing = true;
                if(timer != null)
                    StopCoroutine(timer);
                timer = StartCoroutine(Timer());
            } else {
                Debug.Log("playing = true");
                s = 0;
                m = 0;
                h = 0;
            }
        } else
            Debug.Log("Il cubo sta già eseguendo un algoritmo, aspettarne la fine");
        newgame = false;
    }

    /// <summary>
    /// Shows s in green for one second, then clears executing_algorithm and hides the message and
    /// bar; the solve path depends on this to unlock later shuffles and solves.
    /// </summary>
    IEnumerator Completed(string s, bool viewbar) {
        StepText.SetActive(true);
        CompletedBar.SetActive(viewbar);
        CompletedBar.GetComponent<Slider>().fillRect.GetComponent<Image>().color = Color.green;
        StepText.GetComponent<Text>().color = Color.green;
        StepText.GetComponent<Text>().text = s;
                
        yield return new WaitForSeconds(1f);

        executing_algorithm = false;
        StepText.SetActive(false);
        CompletedBar.SetActive(false);
    }

    public void Solve() {
        if(!executing_algorithm) {
            // A cube the model already reports as finished is not handed to the solver.
            if(!Cube.isFinished())
                StartCoroutine(VisualSolveCube());
        } else
            Debug.Log("Il cubo sta già eseguendo un algoritmo, aspettarne la fine");
    }

    IEnumerator VisualSolveCube() {
        // Parsed first, so a non-numeric box stops the coroutine before the timer or solving change.
        int max = Convert.ToInt32(MaxSolveText.GetComponent<InputField>().text.ToString());
        // Resetting s, m and h and clearing playing stops the running timer after its next tick.
        s = -1;
        m = 0;
        h = 0;
        TimeText.GetComponent<Text>().text = "Tempo : 0s";
        playing = false;
        Debug.Log("Solve bastardo");
        // solving keeps the solver's newmov-false turns from lowering mov.
        solving = true;

        int nummov = 0;
        StepText.SetActive(true);
        StepText.GetComponent<Text>().text = "Elaborating...";
        StepText.GetComponent<Text>().color = Color.yellow;
        CompletedBar.GetComponent<Slider>().value = 0;
        CompletedBar.GetComponent<Slider>().fillRect.GetComponent<Image>().color = Color.yellow;
        executing_algorithm = true;
        // The short wait lets "Elaborating..." render before SolveThisCube runs.
        yield return new WaitForSeconds(0.1f);

        AutoRubikCube SolvedCube = new AutoRubikCube();
        HistoryType[] vet;
        // max comes from the same box NewGame uses for scramble length. A nummov of −1 is reported
        // as unsolvable; any other value is the number of turns in vet.
        SolvedCube.SolveThisCube(Cube, max, out vet, out nummov);
        Debug.Log(nummov);
        if(nummov == -1) {
            Debug.Log("impossibile");
            StartCoroutine(Completed("Unsolvible...", false));
        } else {
            StepText.GetComponent<Text>().text = "Solving...";
            CompletedBar.SetActive(true);
            // The bar's range is max, not nummov, so a shorter solution is topped up to full just
            // after the loop.
            CompletedBar.GetComponent<Slider>().maxValue = max;
            Faces library = new Faces();

            if(!moving && updated) {
                int movimenti = 0;
                while(movimenti < nummov) {
                    if(!moving) {
                        CompletedBar.GetComponent<Slider>().value = movimenti + 1;
                        // Only face and code of each solver step are used; GetValuesByFace
                        // supplies the matching angles from Faces.
                        vet[movimenti] = library.GetValuesByFace(vet[movimenti].face, vet[movimenti].code);
                        Move(vet[movimenti], false);
                        while(moving) {
                            yield return new WaitForSeconds(0.01f);
                        }
                        movimenti++;
                    }
                }
            }
            CompletedBar.GetComponent<Slider>().value = CompletedBar.GetComponent<Slider>().maxValue;
            StartCoroutine(Completed("Completed!", true));
            MovementText.GetComponent<Text>().text = "Movimenti : 0";
            TimeText.GetComponent<Text>().text = "Tempo : Non avviato";
        }
        solving = false;
    }

    void YouWin() {
        MovementText.GetComponent<Text>().text = "Movimenti : 0";
        TimeText.GetComponent<Text>().text = "Tempo : Non avviato";
        YWContainer.SetActive(true);

        // Score is 10000 − 7 per second − 7 per move. For example, 1m 30s is 90 s, and with 40
        // moves that gives 10000 − 630 − 280 = 9090; large times or counts can push it below zero.
        int Opos = h * 3600;
        int Mpos = m * 60;
        int Spos = s;
        int ToSeconds = Opos + Mpos + Spos;

        YWMov.GetComponent<Text>().text = "Movimenti : " + mov;
        // mes holds the last time string the Timer built.
        YWTime.GetComponent<Text>().text = mes;

        score = 10000 - ToSeconds * 7 - mov * 7;
        YWScore.GetComponent<Text>().text = "Score : " + score;
    }

    //si chiama da oggetto YouWin solo se hai vinto
    public void Cancel() {
        YWContainer.SetActive(false);
    }

    /// <summary>
    /// The VALUES list is positional, so its order must match the Score table's columns. The
    /// nickname goes in as a parameter, while h, m, s, mov and score are the integers left by the
    /// win.
    /// </summary>
    public void Save() {
        //salvo su db
        string toSave = "INSERT INTO Score VALUES(NULL, @nick, " + h + ", " + m + ", " + s + ", " + mov + ", " + score + ")";

        // The database file sits under Application.dataPath, the same path MenuScript reads the
        // high scores from.
        string conn = "URI=file:" + Application.dataPath + "/Data/database.db";
        IDbConnection dbconn;
        dbconn = new SqliteConnection(conn);
        dbconn.Open();
        
        IDbCommand dbcmd = dbconn.CreateCommand();
        string sqlQuery = toSave;
        dbcmd.CommandText = sqlQuery;
        IDbDataParameter nickParam = dbcmd.CreateParameter();
        nickParam.ParameterName = "@nick";
        nickParam.Value = YWNick.GetComponent<Text>().text;
        dbcmd.Parameters.Add(nickParam);
        // ExecuteReader runs the insert; the reader is closed before the command and connection
        // are released.
        IDataReader reader = dbcmd.ExecuteReader();
        
        StartCoroutine(Completed("Score Saved", false));
        
        reader.Close();
        dbcmd.Dispose();
        dbconn.Close();
        dbconn.Dispose();
        // Hides the win panel once the row is written.
        Cancel();
    }

    /// <summary>
    /// Counts seconds while playing. s, m and h roll over at 60, so s = 59 followed by a tick
    /// becomes 0s with m + 1. Hours and minutes appear in the label only once they reach 1, for
    /// example "Tempo : 2m 5s".
    /// </summary>
    IEnumerator Timer() {
        Debug.Log("timer setup");
        s = -1;
        m = 0;
        h = 0;

        // playing is checked only after each one-second wait, so clearing it stops the count at
        // most one tick later.
        while(playing) {
            mes = "Tempo : ";
            s++;
            if(s >= 60) {
                s = 0;
                m++;
            }
            if(m >= 60) {
                m = 0;
                h++;
            }
            if(h >= 1) mes += h + "h ";
            if(m >= 1) mes += m + "m ";
            mes += s + "s";

            TimeText.GetComponent<Text>().text = mes;
            yield return new WaitForSeconds(1);
        }
    }
}

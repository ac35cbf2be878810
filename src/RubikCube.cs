/// <summary>
/// Models a 3x3x3 cube as six 3x3 arrays of RubikColor, each cell pairing a fixed target color with
/// a current one. Start fills every face with a single number from 1 to 6, so the cube begins
/// solved. Each move saves three cells of one face and cycles a row or column through four faces in
/// one loop. Outer-layer moves then rotate the turned face's own cells with Orario or Antiorario,
/// while the slice moves M, E and C skip that step. Name-keyed accessors read and write single
/// cells, and isFinished tests whether every face is one color.
/// </summary>
public class RubikCube
{
	/// <summary>
	/// Indexed [row, column]. The moves treat row 0 of Front, Right, Back and Left as the band U
	/// turns and row 2 as the band D turns.
	/// </summary>
	RubikColor[,] FrontFace = new RubikColor[3, 3];
	RubikColor[,] BackFace = new RubikColor[3, 3];
	RubikColor[,] UpFace = new RubikColor[3, 3];
	RubikColor[,] DownFace = new RubikColor[3, 3];
	RubikColor[,] RightFace = new RubikColor[3, 3];
	RubikColor[,] LeftFace = new RubikColor[3, 3];
	//Constructor del cubo
	public RubikCube()
	{
		Start();
	}
	//Metodo para setear el cubo inicial.
	public void Start(){
		// Allocates new RubikColor objects instead of resetting old ones, so calling Start again
		// restores the solved state and every target color; e.g. Front gets 1 everywhere, Right 6.
		for(int i = 0; i <= 2; i++){
			for(int j = 0; j <= 2; j++){
				FrontFace[i,j] = new RubikColor(1);
				BackFace[i,j] = new RubikColor(2);
				UpFace[i,j] = new RubikColor(3);
				DownFace[i,j] = new RubikColor(4);
				LeftFace[i,j] = new RubikColor(5);
				RightFace[i,j] = new RubikColor(6);
			}
		}
	}
	// Metodo para obtener el color actual del casillero que busco
	public int ColorOfIndex(string Face, int x, int y){
		// Face names must match exactly, with case. An unknown name falls through to return 0, a
		// value Start never assigns, and x or y outside 0..2 throws IndexOutOfRangeException.
		if (Face == "FrontFace") {
			return FrontFace [x, y].GetCurrentColor ();
		} else if (Face == "BackFace") {
			return BackFace [x, y].GetCurrentColor ();
		} else if (Face == "UpFace") {
			return UpFace [x, y].GetCurrentColor ();
		} else if (Face == "DownFace") {
			return DownFace [x, y].GetCurrentColor ();
		} else if (Face == "RightFace") {
			return RightFace [x, y].GetCurrentColor ();
		} else if (Face == "LeftFace") {
			return LeftFace [x, y].GetCurrentColor ();
		}
		return 0;
	}
	//Metodo para obtener el color que se busca dle casillero que se busca.
	public int RightColorOfIndex(string Face, int x, int y){
		// Mirrors ColorOfIndex but returns the target color set in Start, which no move alters
		// because moves only call SetCurrentColor.
		if (Face == "FrontFace") {
			return FrontFace [x, y].GetRightColor ();
		} else if (Face == "BackFace") {
			return BackFace [x, y].GetRightColor ();
		} else if (Face == "UpFace") {
			return UpFace [x, y].GetRightColor ();
		} else if (Face == "DownFace") {
			return DownFace [x, y].GetRightColor ();
		} else if (Face == "RightFace") {
			return RightFace [x, y].GetRightColor ();
		} else if (Face == "LeftFace") {
			return LeftFace [x, y].GetRightColor ();
		}
		return 0;
	}
	//Metodo que comprueba si los colores del cubo ya estan ordenados.
	public bool isFinished(){
		// Stops at the first face that is not uniform. It never compares against target colors, so
		// a state with colors on different faces than in Start still counts as finished.
		if (FaceRight(FrontFace) && FaceRight(BackFace) && FaceRight(LeftFace) && FaceRight(RightFace) && FaceRight(UpFace) && FaceRight(DownFace)) {
			return true;
		}
		return false;
	}
	//Metodo privado para comprobar un color en un lado determinado.
	private bool FaceRight(RubikColor[,] face){
		// Uses [0,0] as the reference and compares the other eight cells to it; e.g. a face of all
		// 3s except [2,2] = 5 fails only on the last test.
		int NumberColor = face [0, 0].GetCurrentColor ();
		if (face [0, 1].isThisColor (NumberColor) && face [0, 2].isThisColor (NumberColor) && face [1, 0].isThisColor (NumberColor) && face [1, 1].isThisColor (NumberColor) 
			&& face [1, 2].isThisColor (NumberColor) && face [2, 0].isThisColor (NumberColor) && face [2, 1].isThisColor (NumberColor) && face [2, 2].isThisColor (NumberColor)) {
			return true;
		}
		return false;
	}
	// Metodo para cambiar el color actual del casillero que se busca.
	public void SetCurrentColorOfIndex(string Face, int x, int y, int Color){
		// Unknown face names are ignored without error, and Color is stored without a range check,
		// so values outside 1..6 are accepted.
		if (Face == "FrontFace") {
			FrontFace [x, y].SetCurrentColor(Color);
		} else if (Face == "BackFace") {
			BackFace [x, y].SetCurrentColor(Color);
		} else if (Face == "UpFace") {
			UpFace [x, y].SetCurrentColor(Color);
		} else if (Face == "DownFace") {
			DownFace [x, y].SetCurrentColor(Color);
		} else if (Face == "RightFace") {
			RightFace [x, y].SetCurrentColor(Color);
		} else if (Face == "LeftFace") {
			LeftFace [x, y].SetCurrentColor(Color);
		}
	}
	// Mivimiento de cubo
	// Clockwise = Horario //AntiOrario = CounterClockwise
	public void Orario(RubikColor[,] Face){
		// The rotation is two four-cell cycles, corners and edges, each written along its chain so
		// every line reads a cell that only a later line overwrites; only [0,0] and [0,1] need
		// saving, and their old values land last in [0,2] and [1,2]. Center [1,1] never moves.
		// E.g. a top row 1,2,3 becomes the right column 1,2,3 from top to bottom.
		RubikColor cor1 = (RubikColor)Face [0,0].Clone();
		RubikColor cor2 = (RubikColor)Face [0,1].Clone();
		Face [0,0].SetCurrentColor(Face [2,0].GetCurrentColor());
		Face [0,1].SetCurrentColor(Face [1,0].GetCurrentColor());
		Face [2,0].SetCurrentColor(Face [2,2].GetCurrentColor());
		Face [1,0].SetCurrentColor(Face [2,1].GetCurrentColor());
		Face [2,2].SetCurrentColor(Face [0,2].GetCurrentColor());
		Face [2,1].SetCurrentColor (Face [1, 2].GetCurrentColor ());
		Face [0,2].SetCurrentColor (cor1.GetCurrentColor ());
		Face [1,2].SetCurrentColor (cor2.GetCurrentColor ());
	}
	public void Antiorario(RubikColor[,] Face){
		// Inverse of Orario, running both chains the other way; e.g. a top row 1,2,3 becomes the
		// left column 3,2,1 from top to bottom, and Orario followed by Antiorario leaves a face
		// unchanged.
		RubikColor cor1 = (RubikColor)Face [0,0].Clone();
		RubikColor cor2 = (RubikColor)Face [0,1].Clone();
		Face [0,0].SetCurrentColor(Face [0,2].GetCurrentColor());
		Face [0,1].SetCurrentColor(Face [1,2].GetCurrentColor());
		Face [0,2].SetCurrentColor(Face [2,2].GetCurrentColor());
		Face [1,2].SetCurrentColor(Face [2,1].GetCurrentColor());
		Face [2,2].SetCurrentColor(Face [2,0].GetCurrentColor());
		Face [2,1].SetCurrentColor(Face [1,0].GetCurrentColor());
		Face [2,0].SetCurrentColor (cor1.GetCurrentColor ());
		Face [1,0].SetCurrentColor (cor2.GetCurrentColor ());
	}
	//Metodo para mover la cara U en sentido horario
	public void U(){
		// Front's top row is saved because the loop overwrites it first and Left needs its old
		// values last. Moves copy current colors between fixed RubikColor objects, so each cell
		// keeps the target color it got in Start.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)FrontFace[0,0].Clone();
		temp[1] = (RubikColor)FrontFace[0,1].Clone();
		temp[2] = (RubikColor)FrontFace[0,2].Clone();
		for(int i = 0; i <= 2; i++){
			// For each index the writes run Front from Right, Right from Back, Back from Left,
			// Left from the saved copy; from solved, U leaves Front's top row as 6,6,6.
			FrontFace[0,i].SetCurrentColor(RightFace[0,i].GetCurrentColor());
			RightFace[0,i].SetCurrentColor(BackFace[0,i].GetCurrentColor());
			BackFace[0,i].SetCurrentColor(LeftFace[0,i].GetCurrentColor());
			LeftFace[0,i].SetCurrentColor(temp[i].GetCurrentColor());
		}
		Orario (UpFace);
	}
	//Metodo para mover la cara U en sentido antihorario
	public void Ui(){
		// Runs the U cycle backward, Front taking Left's row; from solved, Front's top row becomes
		// 5,5,5, and U followed by Ui restores the cube.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)FrontFace[0,0].Clone();
		temp[1] = (RubikColor)FrontFace[0,1].Clone();
		temp[2] = (RubikColor)FrontFace[0,2].Clone();
		for (var i = 0; i <= 2; i++){
			FrontFace[0,i].SetCurrentColor(LeftFace[0,i].GetCurrentColor());
			LeftFace[0,i].SetCurrentColor(BackFace[0,i].GetCurrentColor());
			BackFace[0,i].SetCurrentColor(RightFace[0,i].GetCurrentColor());
			RightFace[0,i].SetCurrentColor(temp[i].GetCurrentColor());
		}
		Antiorario (UpFace);
	}
	// Metodo para mover la cara D en sentido horario
	public void D(){
		// Same pattern on row 2 but opposite to U's direction: Front takes Left's bottom row, so
		// from solved it reads 5,5,5.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)FrontFace[2,0].Clone();
		temp[1] = (RubikColor)FrontFace[2,1].Clone();
		temp[2] = (RubikColor)FrontFace[2,2].Clone();
		for(int i = 0; i <= 2; i++){
			FrontFace[2,i].SetCurrentColor(LeftFace[2,i].GetCurrentColor());
			LeftFace[2,i].SetCurrentColor(BackFace[2,i].GetCurrentColor());
			BackFace[2,i].SetCurrentColor(RightFace[2,i].GetCurrentColor());
			RightFace[2,i].SetCurrentColor(temp[i].GetCurrentColor());
		}
		Orario (DownFace);
	}
	//Metodo para mover la cara D en sentido antihorario
	public void Di(){
		// Reverse of D: Front takes Right's bottom row.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)FrontFace[2,0].Clone();
		temp[1] = (RubikColor)FrontFace[2,1].Clone();
		temp[2] = (RubikColor)FrontFace[2,2].Clone();
		for(int i = 0; i <= 2; i++){
			FrontFace[2,i].SetCurrentColor(RightFace[2,i].GetCurrentColor());
			RightFace[2,i].SetCurrentColor(BackFace[2,i].GetCurrentColor());
			BackFace[2,i].SetCurrentColor(LeftFace[2,i].GetCurrentColor());
			LeftFace[2,i].SetCurrentColor(temp[i].GetCurrentColor());
		}
		Antiorario (DownFace);
	}
	// Metodo para mover la cara R en sentido Horario
	public void R(){
		// Turns column 2 of Front, Down and Up with column 0 of Back, which is walked in reverse
		// row order through j = 2 - i; e.g. at i = 0, Down[0,2] takes Back[2,0] and Back[2,0]
		// takes Up[0,2].
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)FrontFace[0,2].Clone();
		temp[1] = (RubikColor)FrontFace[1,2].Clone();
		temp[2] = (RubikColor)FrontFace[2,2].Clone();
		for(int i = 0, j = 2; i <= 2; i++, j--){
			FrontFace[i,2].SetCurrentColor(DownFace[i,2].GetCurrentColor());
			DownFace[i,2].SetCurrentColor(BackFace[j,0].GetCurrentColor());
			BackFace[j,0].SetCurrentColor(UpFace[i,2].GetCurrentColor());
			UpFace[i,2].SetCurrentColor(temp[i].GetCurrentColor());
		}
		Orario (RightFace);
	}
	//Metodo para mover la cara R en sentido Antihorario
	public void Ri(){
		// Same cells as R with the cycle reversed: Front takes Up, Up takes reversed Back, Back
		// takes Down, Down takes the saved Front column.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)FrontFace[0,2].Clone();
		temp[1] = (RubikColor)FrontFace[1,2].Clone();
		temp[2] = (RubikColor)FrontFace[2,2].Clone();
		for(int i = 0, j = 2; i <= 2; i++, j--){
			FrontFace[i,2].SetCurrentColor(UpFace[i,2].GetCurrentColor());
			UpFace[i,2].SetCurrentColor(BackFace[j,0].GetCurrentColor());
			BackFace[j,0].SetCurrentColor(DownFace[i,2].GetCurrentColor());
			DownFace[i,2].SetCurrentColor(temp[i].GetCurrentColor());
		}
		Antiorario (RightFace);
	}
	// Metodo para mover la cara L en sentido Horario
	public void L(){
		// Works on column 0, paired with Back's column 2 in reverse row order; Front takes Up's
		// column, the opposite direction to R, where Front takes Down's.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)FrontFace[0,0].Clone();
		temp[1] = (RubikColor)FrontFace[1,0].Clone();
		temp[2] = (RubikColor)FrontFace[2,0].Clone();
		for(int i = 0, j = 2; i <= 2; i++, j--){
			FrontFace[i,0].SetCurrentColor(UpFace[i,0].GetCurrentColor());
			UpFace[i,0].SetCurrentColor(BackFace[j,2].GetCurrentColor());
			BackFace[j,2].SetCurrentColor(DownFace[i,0].GetCurrentColor());
			DownFace[i,0].SetCurrentColor(temp[i].GetCurrentColor());
		}
		Orario (LeftFace);
	}
	//Metodo para mover la cara L en sentido Antihorario
	public void Li(){
		// Reverse of L: Front takes Down's column 0.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)FrontFace[0,0].Clone();
		temp[1] = (RubikColor)FrontFace[1,0].Clone();
		temp[2] = (RubikColor)FrontFace[2,0].Clone();
		for(int i = 0, j = 2; i <= 2; i++, j--){
			FrontFace[i,0].SetCurrentColor(DownFace[i,0].GetCurrentColor());
			DownFace[i,0].SetCurrentColor(BackFace[j,2].GetCurrentColor());
			BackFace[j,2].SetCurrentColor(UpFace[i,0].GetCurrentColor());
			UpFace[i,0].SetCurrentColor(temp[i].GetCurrentColor());
		}
		Antiorario (LeftFace);
	}
	//Metodo para mover la cara F en sentido Horario
	public void F(){
		// Cycles the ring around Front: Up row 2, Right column 0, Down row 0 and Left column 2. At
		// i = 0, Up[2,0] takes Left[2,2], Left[2,2] takes Down[0,2], Down[0,2] takes Right[0,0],
		// and Right[0,0] takes the saved Up[2,0]. From solved, Up's bottom row becomes 5,5,5.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)UpFace[2,0].Clone();
		temp[1] = (RubikColor)UpFace[2,1].Clone();
		temp[2] = (RubikColor)UpFace[2,2].Clone();
		for(int i = 0, j = 2; i <= 2; i++, j--){
			UpFace[2,i].SetCurrentColor(LeftFace[j,2].GetCurrentColor());
			LeftFace[j,2].SetCurrentColor(DownFace[0,j].GetCurrentColor());
			DownFace[0,j].SetCurrentColor(RightFace[i,0].GetCurrentColor());
			RightFace[i,0].SetCurrentColor(temp[i].GetCurrentColor());
		}
		Orario (FrontFace);
	}
	//Metodo para mover la cara F en sentido Antihorario
	public void Fi(){
		// Reverse of F; from solved, Up's bottom row becomes 6,6,6.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)UpFace[2,0].Clone();
		temp[1] = (RubikColor)UpFace[2,1].Clone();
		temp[2] = (RubikColor)UpFace[2,2].Clone();
		for(int i = 0, j = 2; i <= 2; i++, j--){
			UpFace[2,i].SetCurrentColor(RightFace[i,0].GetCurrentColor());
			RightFace[i,0].SetCurrentColor(DownFace[0,j].GetCurrentColor());
			DownFace[0,j].SetCurrentColor(LeftFace[j,2].GetCurrentColor());
			LeftFace[j,2].SetCurrentColor(temp[i].GetCurrentColor());
		}
		Antiorario (FrontFace);
	}
	//Metodo para mover la cara B en sentido Horario
	public void B(){
		// Ring around Back: Up row 0, Right column 2, Down row 2, Left column 0, with Up taking
		// from Right, the reverse of F; at i = 0, Up[0,0] takes Right[0,2].
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)UpFace[0,0].Clone();
		temp[1] = (RubikColor)UpFace[0,1].Clone();
		temp[2] = (RubikColor)UpFace[0,2].Clone();
		for(int i = 0, j = 2; i <= 2; i++, j--){
			UpFace[0,i].SetCurrentColor(RightFace[i,2].GetCurrentColor());
			RightFace[i,2].SetCurrentColor(DownFace[2,j].GetCurrentColor());
			DownFace[2,j].SetCurrentColor(LeftFace[j,0].GetCurrentColor());
			LeftFace[j,0].SetCurrentColor(temp[i].GetCurrentColor());
		}
		Orario (BackFace);
	}
	//Metodo para mover la cara B en sentido Antihorario
	public void Bi(){
		// Reverse of B; from solved, Up's top row becomes 5,5,5.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)UpFace[0,0].Clone();
		temp[1] = (RubikColor)UpFace[0,1].Clone();
		temp[2] = (RubikColor)UpFace[0,2].Clone();
		for(int i = 0, j = 2; i <= 2; i++, j--){
			UpFace[0,i].SetCurrentColor(LeftFace[j,0].GetCurrentColor());
			LeftFace[j,0].SetCurrentColor(DownFace[2,j].GetCurrentColor());
			DownFace[2,j].SetCurrentColor(RightFace[i,2].GetCurrentColor());
			RightFace[i,2].SetCurrentColor(temp[i].GetCurrentColor());
		}
		Antiorario (BackFace);
	}
	// Metodo para mover la cara m Sentido horario
	/**
	 * Principio de los metodos: Copiar 3 colores, rotar los bordes, copiar los 3 colores anteriores.
	 * 
	*/
	public void M(){
		// Cycles the middle column in R's direction, Front taking Down, with Back reversed through
		// j; no face array rotates. Centers move too, so from solved Front[1,1] ends up 4.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)FrontFace[0,1].Clone();
		temp[1] = (RubikColor)FrontFace[1,1].Clone();
		temp[2] = (RubikColor)FrontFace[2,1].Clone();
		for(int i = 0, j = 2; i <= 2; i++, j--){
			FrontFace[i,1].SetCurrentColor(DownFace[i,1].GetCurrentColor());
			DownFace[i,1].SetCurrentColor(BackFace[j,1].GetCurrentColor());
			BackFace[j,1].SetCurrentColor(UpFace[i,1].GetCurrentColor());
			UpFace[i,1].SetCurrentColor(temp[i].GetCurrentColor());
		}
	}
	//Metodo para mover la cara m Sentido antihorario
	public void Mi(){
		// Reverse of M: Front's middle column takes Up's.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)FrontFace[0,1].Clone();
		temp[1] = (RubikColor)FrontFace[1,1].Clone();
		temp[2] = (RubikColor)FrontFace[2,1].Clone();
		for(int i = 0, j = 2; i <= 2; i++, j--){
			FrontFace[i,1].SetCurrentColor(UpFace[i,1].GetCurrentColor());
			UpFace[i,1].SetCurrentColor(BackFace[j,1].GetCurrentColor());
			BackFace[j,1].SetCurrentColor(DownFace[i,1].GetCurrentColor());
			DownFace[i,1].SetCurrentColor(temp[i].GetCurrentColor());
		}
	}
	//Metodo para mover la cara E en sentido Horario
	public void E(){
		// Cycles row 1 of the four side faces in U's direction, Front taking Right's middle row,
		// and rotates no face.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)FrontFace[1,0].Clone();
		temp[1] = (RubikColor)FrontFace[1,1].Clone();
		temp[2] = (RubikColor)FrontFace[1,2].Clone();
		for(int i = 0; i <= 2; i++){
			FrontFace[1,i].SetCurrentColor(RightFace[1,i].GetCurrentColor());
			RightFace[1,i].SetCurrentColor(BackFace[1,i].GetCurrentColor());
			BackFace[1,i].SetCurrentColor(LeftFace[1,i].GetCurrentColor());
			LeftFace[1,i].SetCurrentColor(temp[i].GetCurrentColor());
		}
	}
	//Metodo para mover la cara E en sentido Antihorario
	public void Ei(){
		// Reverse of E: Front's middle row takes Left's.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)FrontFace[1,0].Clone();
		temp[1] = (RubikColor)FrontFace[1,1].Clone();
		temp[2] = (RubikColor)FrontFace[1,2].Clone();
		for(int i = 0; i <= 2; i++){
			FrontFace[1,i].SetCurrentColor(LeftFace[1,i].GetCurrentColor());
			LeftFace[1,i].SetCurrentColor(BackFace[1,i].GetCurrentColor());
			BackFace[1,i].SetCurrentColor(RightFace[1,i].GetCurrentColor());
			RightFace[1,i].SetCurrentColor(temp[i].GetCurrentColor());
		}
	}
	//Metodo para mover la cara C en sentido Horario
	public void C(){
		// Cycles the middle ring between Front and Back, Up row 1, Right column 1, Down row 1,
		// Left column 1, in F's direction; from solved, Up's middle row becomes 5,5,5.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)UpFace[1,0].Clone();
		temp[1] = (RubikColor)UpFace[1,1].Clone();
		temp[2] = (RubikColor)UpFace[1,2].Clone();
		for(int i = 0, j = 2; i <= 2; i++, j--){
			UpFace[1,i].SetCurrentColor(LeftFace[j,1].GetCurrentColor());
			LeftFace[j,1].SetCurrentColor(DownFace[1,j].GetCurrentColor());
			DownFace[1,j].SetCurrentColor(RightFace[i,1].GetCurrentColor());
			RightFace[i,1].SetCurrentColor(temp[i].GetCurrentColor());
		}
	}
	//Metodo para mover la cara C en sentido Antihorario
	public void Ci(){
		// Reverse of C; from solved, Up's middle row becomes 6,6,6.
		RubikColor[] temp = new RubikColor[3];
		temp[0] = (RubikColor)UpFace[1,0].Clone();
		temp[1] = (RubikColor)UpFace[1,1].Clone();
		temp[2] = (RubikColor)UpFace[1,2].Clone();
		for(int i = 0, j = 2; i <= 2; i++, j--){
			UpFace[1,i].SetCurrentColor(RightFace[i,1].GetCurrentColor());
			RightFace[i,1].SetCurrentColor(DownFace[1,j].GetCurrentColor());
			DownFace[1,j].SetCurrentColor(LeftFace[j,1].GetCurrentColor());
			LeftFace[j,1].SetCurrentColor(temp[i].GetCurrentColor());
		}
	}
	//Metodo general para mover una cara segun el nombre del movimiento
	private void TypeMove(string mov){
		if (mov == "U") {
			U ();
		} else if (mov == "UI") {
			Ui ();
		} else if (mov == "D") {
			D ();
		} else if (mov == "DI") {
			Di ();
		} else if (mov == "F") {
			F ();
		} else if (mov == "FI") {
			Fi ();
		} else if (mov == "B") {
			B ();
		} else if (mov == "BI") {
			Bi ();
		} else if (mov == "L") {
			L ();
		} else if (mov == "LI") {
			Li ();
		} else if (mov == "R") {
			R ();
		} else if (mov == "RI") {
			Ri ();
		} else if (mov == "M") {
			M ();
		} else if (mov == "MI") {
			Mi ();
		} else if (mov == "C") {
			C ();
		} else if (mov == "CI") {
			Ci ();
		} else if (mov == "E") {
			E ();
		} else if (mov == "EI") {
			Ei ();
		}
	}

}

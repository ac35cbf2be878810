/*
 * Solves a 3x3 cube by brute force. SolveThisCube copies each sticker's color from a RubikCube
 * into six private 3x3 grids. CubeSolution then tries sequences of the twelve quarter turns depth
 * first, up to maxmove turns, until isFinished finds every sticker equal to its face's target
 * number. The turn methods move only Current values between grids and rotate the turned face with
 * Orario or Antiorario, so each target stays fixed to its position. The moves found are kept as
 * strings in VetMosse, which holds shared instance state together with the grids and movements,
 * and are then turned into HistoryType entries for the caller.
 */
using UnityEngine;

public class AutoRubikCube {
	/// <summary>
	/// One sticker. Current holds the color read from the cube and moved by turns; Right holds the
	/// number that position must show when solved. Because this is a struct, a copy such as temp in
	/// Orario keeps its old value while the array element is overwritten in place.
	/// </summary>
	private struct RubikInt {
		public int Current;
		public int Right;
	}
	
	
	/// <summary>
	/// Each grid is indexed [row, column]. On the four side faces, row 0 is the row U moves and row
	/// 2 is the row D moves.
	/// </summary>
	private RubikInt[,] FrontFace = new RubikInt[3,3], BackFace=new RubikInt[3,3], UpFace=new RubikInt[3,3], DownFace=new RubikInt[3,3],RightFace=new RubikInt[3,3], LeftFace=new RubikInt[3,3];
	
	/// <summary>
	/// Sets the solved target for each grid: Front 1, Back 2, Up 3, Down 4, Left 5, Right 6.
	/// Current stays 0 until SolveThisCube fills it.
	/// </summary>
	public AutoRubikCube(){
		for (int i = 0; i <= 2; i++) {
			for (int j = 0; j <= 2; j++) {
				FrontFace [i, j].Right = 1;
				BackFace [i, j].Right = 2;
				UpFace [i, j].Right = 3;
				DownFace [i, j].Right = 4;
				LeftFace [i, j].Right = 5;
				RightFace [i, j].Right = 6;
			}
		}
	}
	
	/// <summary>
	/// Returns false at the first sticker whose Current differs from its Right, so a solved cube
	/// must pass all 54 checks.
	/// </summary>
	public bool isFinished() {
		for (int i = 0; i <= 2; i++) {
			for (int j = 0; j <= 2; j++) {
				if(FrontFace [i, j].Current != FrontFace [i, j].Right) return false;
				if(BackFace [i, j].Current != BackFace [i, j].Right) return false;
				if(UpFace [i, j].Current != UpFace [i, j].Right) return false;		
				if(DownFace [i, j].Current != DownFace [i, j].Right) return false;	
				if(RightFace [i, j].Current != RightFace [i, j].Right) return false;	
				if(LeftFace [i, j].Current != LeftFace [i, j].Right) return false;	
			}
		}
		return true;
	}

	string[] VetMosse;
	/// <summary>
	/// Each turn at an even index is followed by its inverse at the next odd index. CubeSolution
	/// relies on this pairing to undo a failed turn, so the order must stay as it is.
	/// </summary>
	string[] VetMov= new string[] { "U", "UI", "D", "DI", "F", "FI", "B", "BI", "L", "LI", "R", "RI" };
	/// <summary>
	/// Number of turns in the found solution; it is set only when CubeSolution reaches a solved
	/// state.
	/// </summary>
	int movements;

	/// <summary>
	/// Mosse gets maxmove entries, and its first NumMosse slots hold the turns. NumMosse is -1 when
	/// no sequence of at most maxmove turns is found, and 0 when the cube is already solved.
	/// </summary>
	public void SolveThisCube (RubikCube CubeX, int maxmove, out HistoryType[] Mosse, out int NumMosse) {
		Debug.Log ("solve this cube");
		for (int i = 0; i <= 2; i++) 
		{
			for (int j = 0; j <= 2; j++) 
			{
				FrontFace [i, j].Current = CubeX.ColorOfIndex ("FrontFace", i, j);
				BackFace [i, j].Current = CubeX.ColorOfIndex ("BackFace", i, j);
				UpFace [i, j].Current = CubeX.ColorOfIndex ("UpFace", i, j);		
				DownFace [i, j].Current = CubeX.ColorOfIndex ("DownFace", i, j);	
				LeftFace [i, j].Current = CubeX.ColorOfIndex ("LeftFace", i, j);	
				RightFace [i, j].Current = CubeX.ColorOfIndex ("RightFace", i, j);	
			}
		}
		int pass = 0;
		// Reset so that a search that finds nothing does not reuse an earlier solve's count.
		movements = 0;
		// Slot k-1 is rewritten each time a turn is tried at depth k.
		VetMosse = new string[ maxmove ];
		if (!CubeSolution (pass, maxmove)) NumMosse = -1;
		else NumMosse = movements;
		// Slots past movements remain null. After a failed search, movements is still 0 from the
		// reset above, so every slot is null.
		HistoryType[] VetMossehie = new HistoryType[maxmove];
		for (int i = 0; i < movements; i++) VetMossehie[i] = StringToHistory (VetMosse [i]);
		Mosse = VetMossehie;
		Debug.Log ("end");
	}

	/// <summary>
	/// The face name comes from the letter, and the last argument is 0 for a plain turn and 1 for
	/// one ending in I. Any other string gives null.
	/// </summary>
	private HistoryType StringToHistory (string s)
	{
		if (s == "U")   return new HistoryType ("Up", 0, 0, 0, 0);
		if (s == "UI")  return new HistoryType ("Up", 0, 0, 0, 1);
		if (s == "D")   return new HistoryType ("Down", 0, 0, 0, 0);
		if (s == "DI")  return new HistoryType ("Down", 0, 0, 0, 1);
		if (s == "F")   return new HistoryType ("Front", 0, 0, 0, 0);
		if (s == "FI")  return new HistoryType ("Front", 0, 0, 0, 1);
		if (s == "B")   return new HistoryType ("Back", 0, 0, 0, 0);
		if (s == "BI")  return new HistoryType ("Back", 0, 0, 0, 1);
		if (s == "L")   return new HistoryType ("Left", 0, 0, 0, 0);
		if (s == "LI")  return new HistoryType ("Left", 0, 0, 0, 1);
		if (s == "R")   return new HistoryType ("Right", 0, 0, 0, 0);
		if (s == "RI")  return new HistoryType ("Right", 0, 0, 0, 1);
		return null;
	}

	private bool SensateMovement (int i)
	{	
		//se il cubo è stato girato in senso orario non serve rigirarlo antiorario
		if (movements >= 2 && i%2 == 0 && VetMosse[movements-2] == VetMosse[movements-1]+"I") return false;
		//se il cubo è stato girato in senso antiorario non serve rigirarlo orario
		if (movements >= 2 && i%2 != 0 && VetMosse[movements-1] == VetMosse[movements-2]+"I") return false;
		return true;
	}

	//fa partire la soluzione con tutti i controlli
	private bool CubeSolution (int pass, int maxpass) 
	{
		// Each level checks for a solved cube before trying the twelve turns, so with maxpass 3 up
		// to 12 + 144 + 1728 sequences are tried. The first solution in this order is returned,
		// not the shortest: with a cube one D turn from solved and maxpass 3, the path U, UI, D is
		// reached before D alone.
		bool sol = false;
		int currentpass = pass;

		if (isFinished ()) {
			// currentpass still equals pass here, so the turn count is the depth at which the
			// solved state was seen.
			movements = currentpass;
			pass = currentpass;
			return true;
		}

		// On success the applied turns stay on the grids. On failure each turn is undone before
		// the next one is tried, so the grids return to the state this call saw.
		if (pass < maxpass) {
			currentpass = pass + 1;
			int i = 0;
			do {
				VetMosse [currentpass - 1] = VetMov [i];
				TypeMove (VetMov [i]);
				if (CubeSolution (currentpass, maxpass))
					sol = true;
				else {
					// After i++, an odd i names the inverse of the turn just tried: U fails, i
					// becomes 1, and UI undoes it. An even i means an inverse was just tried, so
					// VetMov[i - 2] undoes it. At i = 12, R undoes RI and the loop ends.
					i++;
					if (i%2 != 0) TypeMove (VetMov [i]);
					else TypeMove (VetMov [i - 2]);
				}
			} while (!sol && i <= 11);
		}

		return sol;
	}
	
	/*E' la funzione che effettua una vera mossa; l'input è una mossa di stringa e l'output è uno spostamento del cubo rubik
	 * non sono state controllate le mosse doppie in quanto non lo sono per il programma di cubo 3d
	 */
	private void TypeMove (string mov)
	{
		// A string not in VetMov changes nothing.
		if (mov == "U")    	U ();
		else if (mov == "UI")   Ui ();
		else if (mov == "D")    D ();
		else if (mov == "DI")   Di ();
		else if (mov == "F")    F ();
		else if (mov == "FI")   Fi ();
		else if (mov == "B")    B ();
		else if (mov == "BI")   Bi ();
		else if (mov == "L")    L ();
		else if (mov == "LI")   Li ();
		else if (mov == "R") 	R ();
		else if (mov == "RI") 	Ri ();
	}
	
	//sono tutte le funzioni necessarie per lo spostamento del cubo virtuali
	private void Orario (RubikInt[,] Face) {
		// Clockwise quarter turn in [row, column] terms. Corners move [2,0] to [0,0] to [0,2] to
		// [2,2] to [2,0], and edges move [1,0] to [0,1] to [1,2] to [2,1] to [1,0]; the center
		// stays. temp and temp2 keep the two values that are overwritten first.
		RubikInt temp=Face[0,0];
		RubikInt temp2=Face[0,1];
		Face [0, 0].Current = Face [2, 0].Current;
		Face [0, 1].Current = Face [1, 0].Current;
		Face [2, 0].Current = Face [2, 2].Current;
		Face [1, 0].Current = Face [2, 1].Current;
		Face [2, 2].Current = Face [0, 2].Current;
		Face [2, 1].Current = Face [1, 2].Current;
		Face [0, 2].Current = temp.Current;
		Face [1, 2].Current = temp2.Current;
	}
	
	private void Antiorario (RubikInt[,] Face) {
		// Runs the cycles of Orario in reverse, so calling one after the other restores the face.
		RubikInt temp=Face[0,0];
		RubikInt temp2=Face[0,1];
		Face [0, 0].Current = Face [0, 2].Current;
		Face [0, 1].Current = Face [1, 2].Current;
		Face [0, 2].Current = Face [2, 2].Current;
		Face [1, 2].Current = Face [2, 1].Current;
		Face [2, 2].Current = Face [2, 0].Current;
		Face [2, 1].Current = Face [1, 0].Current;
		Face [2, 0].Current = temp.Current;
		Face [1, 0].Current = temp2.Current;
	}
	
	public void U(){
		// Row 0 passes from Right to Front, Back to Right, Left to Back, and the saved Front row
		// to Left, then UpFace turns clockwise. D moves row 2 the other way round, with Front
		// taking Left's row.
		RubikInt[] temp=new RubikInt[3];
		temp [0]=FrontFace[0,0];
		temp [1]=FrontFace[0,1];
		temp [2]=FrontFace[0,2];
		for(int i=0;i<=2;i++){
			FrontFace [0, i].Current = RightFace [0, i].Current;
			RightFace [0, i].Current = BackFace[0, i].Current;
			BackFace[0, i].Current = LeftFace[0, i].Current;
			LeftFace[0, i].Current = temp [i].Current;
		}
		Orario (UpFace);
	}
	
	public void Ui(){
		RubikInt[] temp=new RubikInt[3];
		temp [0]=FrontFace[0,0];
		temp [1]=FrontFace[0,1];
		temp [2]=FrontFace[0,2];
		for(int i=0;i<=2;i++){
			FrontFace [0, i].Current = LeftFace [0, i].Current;
			LeftFace [0, i].Current = BackFace [0, i].Current;
			BackFace [0, i].Current = RightFace [0, i].Current;
			RightFace [0, i].Current = temp [i].Current;
		}
		Antiorario (UpFace);
	}
	
	public void D(){
		RubikInt[] temp=new RubikInt[3];
		temp [0]=FrontFace[2,0];
		temp [1]=FrontFace[2,1];
		temp [2]=FrontFace[2,2];
		for(int i=0;i<=2;i++){
			FrontFace [2, i].Current = LeftFace [2, i].Current;
			LeftFace [2, i].Current = BackFace [2, i].Current;
			BackFace [2, i].Current = RightFace [2, i].Current;
			RightFace [2, i].Current = temp [i].Current;
		}
		Orario (DownFace);
	}
	
	public void Di(){
		RubikInt[] temp=new RubikInt[3];
		temp[0]=FrontFace[2,0];
		temp[1]=FrontFace[2,1];
		temp[2]=FrontFace[2,2];
		for(int i=0;i<=2;i++){
			FrontFace [2, i].Current = RightFace [2, i].Current;
			RightFace [2, i].Current = BackFace [2, i].Current;
			BackFace [2, i].Current = LeftFace [2, i].Current;
			LeftFace [2, i].Current = temp [i].Current;
		}
		Antiorario (DownFace);
	}
	
	/// <summary>
	/// Column 2 of Front, Up and Down and column 0 of Back cycle Front to Up to Back to Down to
	/// Front. Back is read with row 2 - i, so for i = 0, Up[0,2] goes to Back[2,0]. L runs the same
	/// cycle on the opposite columns the other way, with Front taking Up's column.
	/// </summary>
	public void R(){
		RubikInt[] temp=new RubikInt[3];
		temp[0]=FrontFace[0,2];
		temp[1]=FrontFace[1,2];
		temp[2]=FrontFace[2,2];
		int differnece ;
		for (int i = 0; i <= 2; i++) {
			differnece = 2 - i ;
			FrontFace [i, 2].Current = DownFace [i, 2].Current;
			DownFace [i, 2].Current = BackFace [differnece, 0].Current;
			BackFace [differnece, 0].Current = UpFace [i, 2].Current;
			UpFace [i, 2].Current = temp [i].Current;
		}
		Orario (RightFace);
	}
	
	public void Ri(){
		RubikInt[] temp=new RubikInt[3];
		temp[0]=FrontFace[0,2];
		temp[1]=FrontFace[1,2];
		temp[2]=FrontFace[2,2];
		for (int i = 0; i <= 2; i++) {
			int differnece = 2 - i ;
			FrontFace [i, 2].Current = UpFace [i, 2].Current;
			UpFace [i, 2].Current = BackFace [differnece, 0].Current;
			BackFace [differnece, 0].Current = DownFace [i, 2].Current;
			DownFace [i, 2].Current = temp [i].Current;
		}
		Antiorario (RightFace);
	}
	
	public void L(){
		RubikInt[] temp=new RubikInt[3];
		temp [0]=FrontFace[0,0];
		temp [1]=FrontFace[1,0];
		temp [2]=FrontFace[2,0];
		for (int i = 0; i <= 2; i++) {
			int differnece = 2 - i ;
			FrontFace [i, 0].Current = UpFace [i, 0].Current;
			UpFace [i, 0].Current = BackFace [differnece, 2].Current;
			BackFace [differnece, 2].Current = DownFace [i, 0].Current;
			DownFace [i, 0].Current = temp [i].Current;
		}
		Orario (LeftFace);
	}
	
	public void Li(){
		RubikInt[] temp=new RubikInt[3];
		temp [0]=FrontFace[0,0];
		temp [1]=FrontFace[1,0];
		temp [2]=FrontFace[2,0];
		for (int i = 0; i <= 2; i++) {
			int differnece = 2 - i ;
			FrontFace [i, 0].Current = DownFace [i, 0].Current;
			DownFace [i, 0].Current = BackFace [differnece, 2].Current;
			BackFace [differnece, 2].Current = UpFace [i, 0].Current;
			UpFace [i, 0].Current = temp [i].Current;
		}
		Antiorario (LeftFace);
	}
	
	/// <summary>
	/// Cycles Up row 2 to Right column 0 to Down row 0 to Left column 2 to Up. For i = 0, Up[2,0]
	/// goes to Right[0,0], Right[0,0] to Down[0,2], Down[0,2] to Left[2,2], and Left[2,2] to
	/// Up[2,0].
	/// </summary>
	public void F(){
		RubikInt[] temp=new RubikInt[3];
		temp [0]=UpFace[2,0];
		temp [1]=UpFace[2,1] ;
		temp [2]=UpFace[2,2];
		for (int i = 0; i <= 2; i++) {
			int differnece = 2 - i ;
			UpFace [2, i].Current = LeftFace [differnece, 2].Current;
			LeftFace [differnece, 2].Current = DownFace [0, differnece].Current;
			DownFace [0, differnece].Current = RightFace [i, 0].Current;
			RightFace [i, 0].Current = temp [i].Current;
		}
		Orario (FrontFace);
	}
	
	/// <summary>
	/// Runs the cycle of F backward and turns FrontFace counterclockwise, so F followed by Fi
	/// leaves every grid unchanged.
	/// </summary>
	public void Fi(){
		RubikInt[] temp=new RubikInt[3];
		temp [0]=UpFace[2,0];
		temp [1]=UpFace[2,1];
		temp [2]=UpFace[2,2];
		for (int i = 0; i <= 2; i++) {
			int differnece = 2 - i ;
			UpFace [2, i].Current = RightFace [i, 0].Current;
			RightFace [i, 0].Current = DownFace [0, differnece].Current;
			DownFace [0, differnece].Current = LeftFace [differnece, 2].Current;
			LeftFace [differnece, 2].Current = temp [i].Current;
		}
		Antiorario (FrontFace);
	}
	
	/// <summary>
	/// Cycles Up row 0 to Left column 0 to Down row 2 to Right column 2 to Up, the opposite
	/// direction to F, then turns BackFace clockwise. For i = 0, Up[0,0] goes to Left[2,0].
	/// </summary>
	public void B(){
		RubikInt[] temp=new RubikInt[3];
		temp [0]=UpFace[0,0];
		temp [1]=UpFace[0,1];
		temp [2]=UpFace[0,2];
		for (int i = 0; i <= 2; i++) {
			int differnece = 2 - i ;
			UpFace [0, i].Current = RightFace [i, 2].Current;
			RightFace [i, 2].Current = DownFace [2, differnece].Current;
			DownFace [2, differnece].Current = LeftFace [differnece, 0].Current;
			LeftFace [differnece, 0].Current = temp [i].Current;
		}
		Orario (BackFace);
	}
	
	public void Bi(){
		RubikInt[] temp=new RubikInt[3];
		temp [0]=UpFace[0,0];
		temp [1]=UpFace[0,1];
		temp [2]=UpFace[0,2];
		for (int i = 0; i <= 2; i++) {
			int differnece = 2 - i ;
			UpFace [0, i].Current = LeftFace [differnece, 0].Current;
			LeftFace [differnece, 0].Current = DownFace [2, differnece].Current;
			DownFace [2, differnece].Current = RightFace [i, 2].Current;
			RightFace [i, 2].Current = temp [i].Current;
		}
		Antiorario (BackFace);
	}
}

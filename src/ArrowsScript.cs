using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Slides the two side menus between fixed open and closed anchored positions and swaps their arrow
/// sprite to match.
/// </summary>
public class ArrowsScript : MonoBehaviour {

	public GameObject LayoutLayer, GameLayer;
	//dichiarazioni dello spostamento dei menu laterali
	Vector3 LayoutOpen, GameOpen, LayoutClose, GameClose;
	public Sprite ArrowOpen, ArrowClose;
	/// <summary>
	/// Both start false, so the first press of each button opens its menu.
	/// </summary>
	bool GameOpened, LayoutOpened;

	void Start () {

		//inizializza le variabili sugli spostamenti dei menu
		LayoutOpen=new Vector3(-335.35f,-118);
		LayoutClose=new Vector3(-442,-118);
		GameOpen=new Vector3(-317,138);
		GameClose=new Vector3(-474,138);
	}

	// Update is called once per frame
	void Update () {
	
	}

	//quando il pulsante viene premuto il menu viene spostato e la direzione della freccia viene cambiata
	public void ChangeGameStatus(){

		if(GameOpened)	{
				//sposta GameLayer
				GameLayer.GetComponent<RectTransform> ().anchoredPosition = GameClose;
				// The arrow shows what the next press will do, so a closed menu gets the open
				// arrow.
				GameLayer.transform.FindChild("arrow").GetComponent<Image>().overrideSprite = ArrowOpen;
		}
		else 	{
				GameLayer.GetComponent<RectTransform> ().anchoredPosition = GameOpen;
				GameLayer.transform.FindChild("arrow").GetComponent<Image>().overrideSprite = ArrowClose;
		}
		// Flipped after the move, so the flag always matches the position just set.
		GameOpened= !GameOpened;	
	}


	public void ChangeLayoutStatus(){
		
		if(LayoutOpened)	{
			//sposta LayoutLayer
			LayoutLayer.GetComponent<RectTransform> ().anchoredPosition = LayoutClose;
			LayoutLayer.transform.FindChild("arrow").GetComponent<Image>().overrideSprite = ArrowOpen;
		}
		else 	{
			LayoutLayer.GetComponent<RectTransform> ().anchoredPosition = LayoutOpen;
			LayoutLayer.transform.FindChild("arrow").GetComponent<Image>().overrideSprite = ArrowClose;
		}
		// Same rule as the game menu: the flag flips only after the position and sprite are set.
		LayoutOpened= !LayoutOpened;	

	}
}

/*
 * Stores a fixed target color and a current color that starts equal to it; only SetCurrentColor
 * changes state afterward.
 */
using UnityEngine;
using UnityEngine.UI;


public class RubikColor : System.ICloneable
{
	int CurrentColor;
	int RightColor;

	public RubikColor(int right){
		RightColor = right;
		CurrentColor = right;
	}
	public int GetCurrentColor(){
		return CurrentColor;
	}
	public int GetRightColor(){
		return RightColor;
	}
	public void SetCurrentColor(int newColor){
		CurrentColor = newColor;
	}
	public bool isRightColor(){
		if (CurrentColor == RightColor) {
			return true;
		} else {
			return false;
		}
	}
	/// <summary>
	/// MemberwiseClone copies both int fields, so a clone keeps the old current color after the
	/// original is overwritten.
	/// </summary>
	public object Clone(){
		return this.MemberwiseClone();
	}
	public bool isThisColor(int Color){
		if (CurrentColor == Color) {
			return true;
		} else {
			return false;
		}
	}

}

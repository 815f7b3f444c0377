/*
 * Maps a palette enum to fixed opaque Color32 values; Clear is the one transparent entry.
 */
using UnityEngine;
using UnityEngine.Assertions;

public class ColorCtrl {

	/// <summary>
	/// Inside this class the name Color refers to this enum, so Unity's Color struct has to be
	/// written with its namespace here.
	/// </summary>
	public enum Color {
		LightBlue	,   //	0
		Purple		,   //	1
		Gold		,   //	2
		Silver		,   //	3
		Bronze		,   //	4
		Green		,   //	5
		Red			, 	//	6
		White		,   //	7 
		Black		,   //	8
		Clear		,   //	9 
	}

	public static Color32 Get( Color type ){

		Color32 cu;

		switch (type) {
			case Color.Red			: cu = new Color32  (191 , 61  , 61  , 255); break;	
			case Color.LightBlue	: cu = new Color32  (122 , 245 , 210 , 255); break;	
			case Color.Purple		: cu = new Color32  (221 , 126 , 241 , 255); break;	
			case Color.Gold			: cu = new Color32  (255 , 215 , 0   , 255); break;	
			case Color.Silver		: cu = new Color32  (192 , 192 , 192 , 255); break;	
			case Color.Bronze		: cu = new Color32  (196 , 112 , 34  , 255); break;	
			case Color.Green		: cu = new Color32  (20  , 187 , 49  , 255); break;	
			case Color.White		: cu = new Color32  (255 , 255 , 255 , 255); break;	
			case Color.Black		: cu = new Color32  (0   , 0   , 0   , 255); break;	
			case Color.Clear		: cu = new Color32  (0   , 0   , 0   , 0  ); break;	
			// Only reached by a value added to the enum without a case; it logs and returns
			// transparent black, the same result as Clear.
			default:
				Debug.Log( "未実装:" + type.ToString() );
				cu = new Color32  (0   , 0   , 0   , 0   ); 
				break;
		}

		return cu;
	}

}

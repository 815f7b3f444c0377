/*
 * Wraps UnityEngine.Random to produce random strings, values and weighted index picks.
 */
using System.Linq;
using UnityEngine;

public class RndCtrl {
	
	static readonly string chars = "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ";

	public static string GetString( int length ){

		string result = string.Empty;

		// Index 35 is the last character; GetValue(int,int) includes its max, so every character
		// can be picked.
		int max = chars.Length-1;

		for( int i=0; i<length; i++ ){
			result += chars[ GetValue(0,max) ];
		}

		return result;
	}

	public static float GetValue (){		
		return UnityEngine.Random.value;
	}

	public static int GetValue (int min , int max ){

		// MAX+1の値まで作れるのが普通なので+1をつける
		return UnityEngine.Random.Range( min , max + 1 );
	}

	public static float GetValue (float min , float max ){		
		// Unity's float Range includes both ends, unlike its int Range, which is why the int
		// overload above adds 1.
		return UnityEngine.Random.Range( min , max );
	}

	public static int GetValue (int[] value) {
		return value [UnityEngine.Random.Range (0, value.Length)];
	}

	/// <summary>
	/// Weights {5,3,2} give a sum of 10 and a rand from 1 to 10. A rand of 7 passes index 0 (7-5=2)
	/// and stops at index 1, so each index is chosen with probability weight/sum.
	/// </summary>
	public static int GetIndex(int[] weightTable) {

		//重みテーブルの合計値算出
		var sum = weightTable.Sum ();
		//1～重みテーブルの合計値の範囲で乱数取得
		var rand = UnityEngine.Random.Range (1, sum + 1);
		//テーブルの添え字
		var result = 1;

		//重みテーブル分回す
		for (var i = 0; i < weightTable.Length; i++) {
			//重みテーブルの値が乱数以上か
			if (weightTable [i] >= rand) {
				//重みテーブルの添え字を控える
				result = i;
				//控えたら終了
				break;
			} else {
				//無かったら重みテーブルの値をもとにもう一度

				rand -= weightTable [i];
			}
		}
		//指定した重みより大きいものが無かったらエラー
		if (result == -1) {
			Debug.Log(rand);
		}
		//最初に指定した設定した添え字に値を渡す
		return result;
	}
}

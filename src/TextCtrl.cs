using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 文章表示ツール。
/// </summary>
public class TextCtrl : MonoBehaviour {
	/// <summary>
	/// トークのインターバル。
	/// </summary>
	private float intervalTime;
	/// <summary>
	/// テキスト配列。
	/// </summary>
	private string[] textArray;
	/// <summary>
	/// テキストNo。
	/// </summary>
	private int textNo;
	/// <summary>
	/// ＵＩ－Ｔｅｘｔ。
	/// </summary>
	private Text t;
	/// <summary>
	/// 表示させる文字の位置を現す。
	/// </summary>
	private int textCnt;
	/// <summary>
	/// 表示させた時間を記録する。
	/// </summary>
	private float time ;
	/// <summary>
	/// 表示させる文字列を記録する。
	/// </summary>
	private string selectedText = string.Empty;

	/// <summary>
	/// 初期化処理。
	/// </summary>
	/// <param name="textArray">テキスト配列。</param>
	/// <param name="intervalTime">トークのインターバル。</param>
	public void Init( string[] textArray, float intervalTime ) {
		// Requires a Text on the same object. selectedText is not cleared, so an earlier line
		// keeps typing until ShowNext or ShowRnd runs.
		t = GetComponent<Text> ();
		textNo = 0;
		this.textArray = textArray;
		this.intervalTime = intervalTime;
	}

	/// <summary>
	/// 文章をランダムに選んで表示する。
	/// </summary>
	public void ShowRnd() {
		// Does not move textNo, so ShowNext continues from the sequence position.
		selectedText = textArray [ RndCtrl.GetValue (0, textArray.Length - 1) ];
		Reset ();
	}

	/// <summary>
	/// 次の文章に書き換える。
	/// </summary>
	/// <returns>return = true　次の文章を表示出来たら。　return = false　次の文章を表示できなかったら。</returns>
	public bool ShowNext() {
		// Stays false once every entry has been shown; textNo then remains at the array length.
		bool res = textNo < textArray.Length;

		if ( res ) {
			selectedText = textArray [textNo];
			Reset ();
			textNo++;
		}

		return res;
	}

	/// <summary>
	/// 新しい文章を差し込む際の初期化処理。
	/// </summary>
	private void Reset() {
		t.text = string.Empty;
		textCnt = 0;
	}

	/// <summary>
	/// 更新処理。
	/// </summary>
	void Update () {
		// time is not cleared by Reset, so time left over from the previous line counts toward the
		// first character's delay. With intervalTime 0.05 at 60 fps, a character appears about
		// every fourth frame.
		if ( textCnt < selectedText.Length) {
			if (intervalTime < time) {
				// 記録したい時間を超えたら、一文字表示する。
				time = 0;
				t.text += selectedText [textCnt++];
				AudioCtrl.Ins.Play (AudioCtrl.Sound.Message);
			}
			time += Time.deltaTime;
		}
	}
}

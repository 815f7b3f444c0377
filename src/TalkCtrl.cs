using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// トーク管理。
/// </summary>
public class TalkCtrl : MonoBehaviour {
	/// <summary>
	/// 表示間隔。
	/// </summary>
	private const float INTERVAL_TIME = 0.025f;
	/// <summary>
	/// 表示時間記録用。
	/// </summary>
	private float time = 0;
	/// <summary>
	/// サウンド。
	/// </summary>
	private AudioSource au;
	/// <summary>
	/// サウンドのボリューム。
	/// </summary>
	private float auVol = 0.5f;
	/// <summary>
	/// SEオブジェクト。
	/// </summary>
	public AudioClip msgSe;
	/// <summary>
	/// 顔。
	/// </summary>
	private Image face;
	/// <summary>
	/// 名前。
	/// </summary>
	private Text talker;
	/// <summary>
	/// メッセージ。
	/// </summary>
	private Text msg;
	/// <summary>
	/// トーク内容リスト。
	/// </summary>
	private List<Talk> talkList;
	/// <summary>
	/// トーク内容のＮｏ。
	/// </summary>
	private int talkNo;
	/// <summary>
	/// テキスト位置。
	/// </summary>
	private int textCnt;
	/// <summary>
	/// 表示する文字列。
	/// </summary>
	private string selectedText = string.Empty;

	/// <summary>
	/// 初期化処理。
	/// </summary>
	/// <param name="talkList">トーク内容</param>
	public void Init( List<Talk> talkList ) {
		// Also looked up here because Next below writes to these references and Init can run
		// before Start.
		face = transform.Find( "Face/Image" ).GetComponent<Image>();
		talker = transform.Find( "Name/Text" ).GetComponent<Text>();
		msg = transform.Find( "Msg/Text" ).GetComponent<Text>();
		selectedText = string.Empty;

		this.talkList = talkList;
		talkNo = 0;
		time = 0;
		// Shows the first talk at once, so talkNo is 1 after Init, and an empty list shows
		// nothing.
		Next();
	}

	/// <summary>
	/// 音量を設定。
	/// </summary>
	/// <param name="vol">音量</param>
	public void SetVol( float vol ) {
		if ( au != null ) {
			au.volume = vol;
		} else {
			// startでsetされてしまうので、先にここで音量を記録しとく。
			auVol = vol;
		}
	}

	/// <summary>
	/// ランダムにトークを表示する。
	/// </summary>
	public void Rnd() {
		// Does not move talkNo, so a later Next carries on from the sequence position.
		Reset( RndCtrl.GetValue( 0, talkList.Count - 1 ) );
	}

	/// <summary>
	/// 会話を進める。
	/// </summary>
	/// <returns>
	/// return = true　会話を進めたら。
	/// return = false　会話を終了したら。
	/// </returns>
	public bool Next() {
		// Stays false once every entry has been shown; talkNo then remains at Count.
		bool res = talkNo < talkList.Count;

		if ( res ) {
			selectedText = talkList[talkNo].Message;
			Reset( talkNo );
			talkNo++;
		}

		return res;
	}

	/// <summary>
	/// 表示状態をリセットする。
	/// </summary>
	/// <param name="no">表示させたいトークＮｏ。</param>
	private void Reset( int no ) {
		selectedText = talkList[no].Message;
		face.sprite = talkList[no].Face;
		talker.text = talkList[no].Name;
		msg.text = string.Empty;
		textCnt = 0;
	}

	/// <summary>
	/// 開始処理。
	/// </summary>
	void Start () {
		// Requires an AudioSource on the same object, and applies a volume given to SetVol before
		// Start ran.
		au = GetComponent<AudioSource> ();
		au.volume = auVol;
		face = transform.Find ("Face/Image").GetComponent<Image> ();
		talker = transform.Find( "Name/Text" ).GetComponent<Text>();
		msg = transform.Find( "Msg/Text" ).GetComponent<Text>();
	
	}

	/// <summary>
	/// 更新処理。
	/// </summary>
	void Update() {
		// One character appears only once more than INTERVAL_TIME has built up, so at 60 fps
		// (0.0167 s frames) a character appears every second frame, about 30 per second.
		if ( textCnt < selectedText.Length ) {
			if ( INTERVAL_TIME < time ) {
				// 記録したい時間を超えたら、一文字表示する。
				time = 0;
				msg.text += selectedText[textCnt++];
				au.PlayOneShot( msgSe );
			}
			time += Time.deltaTime;
		}
	}
}

/*
 * Builds server endpoint URLs for the network check and ranking, and opens external pages or a
 * prefilled support mail through the OS. Get returns an address for the game's requests, and Open
 * assembles a link and hands it straight to Application.OpenURL.
 */
using UnityEngine;
using SWorker;

/// <summary>
/// 各URLクラス
/// </summary>
public class Url{
	/// <summary>
	/// phpのURLを返すよ
	/// </summary>
	public static string Get(Php php){
		string _URL = string.Empty;

        //常に必要な値
        string _Query = string.Empty;
        // The OS parameter is fixed to And, so every URL returned carries ?OS=And whatever the
        // case.
        _Query += "?OS=" + "And";                                                //OSの種類
        //通常の項目
        switch(php){
            case Php.ConfirmNetWork:        _URL = "http://games.example/NewGame/ConfirmNetwork.php";  break;
            case Php.SetRanking:            _URL = "http://games.example/NewGame/SetRanking.php";      break;
            case Php.GetRanking:            _URL = "http://games.example/NewGame/GetRanking.php";      break;

            // An unhandled value leaves _URL empty, so the result is just the query string
            // ?OS=And.
            default: Debug.Log("未実装:" + php); break;
        }
        return (_URL + _Query);
	}

	/// <summary>
	/// ステマ用サイトを開く
	/// </summary>
	public static void Open(Site site){
		string _site = "http://games.example/Common/Redirect.php?SITE=";
		// Platform and site name are concatenated with no separator, so GooglePlay yields
		// ...Redirect.php?SITE=AndDummyBrave.
		_site += "And";
        switch(site){
            case Site.GooglePlay:   _site += "DummyBrave";          break;
            case Site.Tsuredure:    _site += "Tsuredure";           break;
            case Site.TapWorld:     _site += "TapWorld";            break;
            case Site.AllGame:      _site += "All";                 break;
            case Site.Mail:
            {
                string _l = "\n";
                string _mailTo    = "support@games.example";
                string _inquiry   = WWW.EscapeURL(
                                        "問い合わせ番号:" + AdsManager.Ins.AppCInquiryKey + _l
                                    );
                //自動で取得する項目
                string _version   = WWW.EscapeURL(
                                        "アプリバージョン:" + TemporaryData.NowGameVersion +
                                        _l + _l
                                    );
                //入力してもらう項目
                string _subject   = WWW.EscapeURL(
                                        "課金関連についてのお問い合わせ"
                                    );

                string _body      = WWW.EscapeURL(
                                        "課金アイテムを購入したが反映されない等ありましたら、下記に現象を入力していただき、送信してください。" +
                                        "\n(どのような状態で発生したか、また手順等おわかりでしたら、合わせて入力していただけると幸いです)\n\n" +
                                        "※課金関連以外の内容については、返信できない場合がありますので、ご了承ください。" +
                                        _l + _l
                                    );
                // The mail case discards the redirect prefix and builds a mailto link. The inquiry
                // number, version and instructions are each escaped separately and joined in that
                // order into the body.
                _site = string.Format(
                    "mailto:{0}?subject={1}&body={2}{3}{4}",
                    _mailTo,
                    _subject,
                    _inquiry,
                    _version,
                    _body
                );
            }break;
            // Unhandled sites still open the redirect page, with SITE=And and no site name.
            default: Debug.Log("未実装:" + site); break;
        }
        Application.OpenURL(_site);
	}

	//phpの種類
	public enum Php{
        /// <summary>
        /// Values are explicit, so reordering members does not change their numbers.
        /// </summary>
        ConfirmNetWork = 0,		//データ取得用URL
        SetRanking = 1,			//ランキング送信用
        GetRanking = 2			//ランキング取得用
	}
    //サイトの種類
    public enum Site{
        GooglePlay = 0,     //ダミーゲームサイト
        Tsuredure = 1,      //連れ連れ
        TapWorld = 2,       //TapWorld
        AllGame = 3,        //全ゲーム
        Mail = 4,           //ゲーム内メール
    }
}

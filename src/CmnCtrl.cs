/*
 * Static helpers that send ranking and version requests to the server through
 * Communication.Ins.Do. Each hands the caller's afterProcess callback along so it receives the
 * status and the response text.
 */
using UnityEngine;

public class CmnCtrl {

	public enum RankTypes {
		EnemyCnt		,	//	0	
		Reincarnation	,	//	1	
		Lv				,	//	2	
		MaxStage		,	//	3	
	}

	public static void GetAppVersion( System.Action<Communication.Status, string> afterProcess = null ){

		// Sends no form fields; only the ConfirmNetWork URL is requested.
		Communication.Ins.Do( afterProcess , Url.Get(Url.Php.ConfirmNetWork) , null );
	}

	public static void GetRanking( RankTypes rankType , System.Action<Communication.Status, string> afterProcess = null ){

		WWWForm wf = new WWWForm();
		wf.AddField( "GAMEID" , Cdm.Ins.GameId );
		// The enum's integer is sent, so reordering RankTypes changes what the server receives.
		wf.AddField( "RANKTYPE" , (int)rankType );

		Communication.Ins.Do( afterProcess , Url.Get(Url.Php.GetRanking) , wf );
	}

	public static void SetRanking( System.Action<Communication.Status, string> afterProcess = null ){

		WWWForm wf = new WWWForm();

		// Each value is read at call time from the current character and Cdm state and sent as
		// text; the WORLDSTONE field carries BraveStone.
		wf.AddField( "GAMEID"			, Cdm.Ins.GameId											);		//物理

		wf.AddField( "NAME"				, CharaManager.Ins.Chara.Name							);		//物理
		wf.AddField( "LV"				, CharaManager.Ins.Chara.Lv.ToString()					);		//物理
		wf.AddField( "REINCARNATION"	, Cdm.Ins.ReincarnationCnt.ToString()					);		//物理
		wf.AddField( "MAXSTAGENO"		, Cdm.Ins.MaxStageNo.ToString()							);		//物理
		wf.AddField( "ENEMYCOUNT"		, Cdm.Ins.AllEnemyCnt.ToString()							);		//物理
		wf.AddField( "PLAYTIME"			, Cdm.Ins.PlayTime.ToString()							);		//物理
		wf.AddField( "GOLD"				, Cdm.Ins.Gold.ToString()								);		//物理
		wf.AddField( "WORLDSTONE"		, Cdm.Ins.BraveStone.ToString()							);		//物理
		wf.AddField( "DIAMOND"			, Cdm.Ins.Diamond.ToString()								);		//物理

		Communication.Ins.Do( afterProcess , Url.Get(Url.Php.SetRanking) , wf );
	}

}

/*
 * Tracks two saved timestamps on UnbiasedTime's clock: when the recorded reward may be collected
 * again, and when the game was last quit. Both are read through SaveDataCtrl when the singleton is
 * first created and written back by SetRecodeNextTime and SetQuitTime. The properties compare them
 * against Now.
 */
using System;

/// <summary>
/// 時間管理。
/// </summary>
public class TimeManager
{
	/// <summary>
	/// 保存したデータの名前。
	/// </summary>
	private const string SAVE_TM_QUIT_TIME = "timmqui";
	/// <summary>
	/// 保存したデータの名前。
	/// </summary>
	private const string SAVE_TM_RECODE_TIME = "timmrec";
	/// <summary>
	/// 保存したデータの名前。
	/// </summary>
	private const string SAVE_TM_LOGIN_TIME = "timmlog";

	private static TimeManager instance;


	private System.DateTime quitTime;
	private System.DateTime recodeNextTime;

	/// <summary>
	/// With no saved reward time the default is Now, so CanGetRecodeWorldStone turns true once the
	/// clock moves past it. With no saved quit time the default is a day ahead, so GetExposureTime
	/// starts near -86400 seconds.
	/// </summary>
	private TimeManager()
	{
		// 記録受け取り再取得時間初期化
		recodeNextTime = SaveDataCtrl.GetDateTime (SAVE_TM_RECODE_TIME, this.Now);

		// 保存した終了時間取得
		quitTime = SaveDataCtrl.GetDateTime (SAVE_TM_QUIT_TIME, this.Now.AddDays (1));
	}

	public static TimeManager Ins
	{
		get
		{ 
			if (instance == null) {
				instance = new TimeManager ();
			}

			return instance; 
		}   
	}

	public void DestroyIns()
	{
		instance = null;
	}

	public System.DateTime Now { 
		get { 
			return UnbiasedTime.Instance.Now (); 
		} 
	}

	/// <summary>
	/// 記録受け取り再取得時間を満たしているかどうか。
	/// </summary>
	public bool CanGetRecodeWorldStone
	{
		get { return recodeNextTime < Now; }
	}

	/// <summary>
	/// 記録受け取り再取得時間の残り時間。
	/// </summary>
	public string GetRemainingRecodeTime
	{
		// Negative once recodeNextTime has passed; for example, 90 minutes left gives 5400 seconds
		// before NumCvt.Time2String formats it.
		get { return NumCvt.Time2String ((long)(recodeNextTime - Now).TotalSeconds); }
	}

	/// <summary>
	/// ゲーム終了からの経過時間(秒)。
	/// </summary>
	public long GetExposureTime
	{
		get { return (long)(Now - quitTime).TotalSeconds; }
	}

	/// <summary>
	/// 記録受け取り再取得時間を設定する。
	/// </summary>
	public void SetRecodeNextTime()
	{
		// ローカルタイム
		recodeNextTime = GetAddTime (0, 12, 0, 0);
		// Saving right after setting keeps the 12-hour wait across a restart.
		SaveDataCtrl.SetDateTime (SAVE_TM_RECODE_TIME, recodeNextTime);
	}

	/// <summary>
	/// ゲーム終了時間を設定する。
	/// </summary>
	public void SetQuitTime()
	{
		// ローカルタイム
		quitTime = this.Now;
		SaveDataCtrl.SetDateTime (SAVE_TM_QUIT_TIME, quitTime);
	}

	public System.DateTime GetAddTime(int days, int hour, int minutes, int seconds)
	{
		// Adds each unit in turn; for example, (0, 12, 0, 0) gives Now plus 12 hours, and negative
		// arguments move backwards.
		return Now.AddDays (days).AddHours (hour).AddMinutes (minutes).AddSeconds (seconds);
	}
}

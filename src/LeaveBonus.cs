using UnityEngine;
using System;

/// <summary>
/// 離席ボーナス。
/// </summary>
public class LeaveBonus : MonoBehaviour {

	/// <summary>
	/// 保存したデータの名前。
	/// </summary>
	private const string SAVE_LEAVE_TIME = "SAVE_LEAVE_TIME";

	/// <summary>
	/// インスタンス。
	/// </summary>
	private static LeaveBonus instance;

	/// <summary>
	/// 離席時間記録用。
	/// </summary>
	private DateTime startTime;

	/// <summary>
	/// ボーナス内容。
	/// </summary>
	private Action<long> bonusAction;

	/// <summary>
	/// インスタンス取得。
	/// </summary>
	public static LeaveBonus Ins {
		get {
			if ( instance == null ) {
				instance = GameObject.Find( "GameViewer" ).GetComponent<LeaveBonus>();
			}
			return instance;
		}   
	}

	/// <summary>
	/// 初期化処理。
	/// </summary>
	/// <param name="action">ボーナス内容。</param>
	public void Init( Action<long> action ) {
		// With no saved leave time, the current time is used, so the first bonus is about 0
		// seconds.
		startTime = SaveDataCtrl.GetDateTime( SAVE_LEAVE_TIME, UnbiasedTime.Instance.Now() );
		bonusAction = action;
		GetBonus();
	}

	/// <summary>
	/// アプリケーション終了時処理。
	/// </summary>
	void OnApplicationQuit() {
		SetTime();
	}

	/// <summary>
	/// アプリケーションの表示状態の切り替わり処理。
	/// </summary>
	/// <param name="isPause">表示状態。</param>
	void OnApplicationPause( bool isPause ) {
		// Pausing saves the leave time and resuming pays the gap; the pair relies on a pause
		// always coming before the matching resume.
		if ( isPause ) {
			SetTime();
		} else {
			GetBonus();
		}
	}

	/// <summary>
	/// ボーナスを取得します。
	/// </summary>
	private void GetBonus() {
		if ( bonusAction != null ) {
			// Whole seconds since the last pause or quit, for example 10:00:00 to 10:05:30 gives
			// 330.
			long second = (long)(UnbiasedTime.Instance.Now() - startTime).TotalSeconds;
			bonusAction( second );
		}
	}

	/// <summary>
	/// 離席時間を設定します。
	/// </summary>
	private void SetTime() {
		startTime = UnbiasedTime.Instance.Now();
		SaveDataCtrl.SetDateTime( SAVE_LEAVE_TIME, startTime );
	}

	/// <summary>
	/// 更新処理。
	/// </summary>
	private void Update() {
	}
}

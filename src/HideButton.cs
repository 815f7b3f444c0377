using UnityEngine;

/// <summary>
/// リバイブボタン管理。
/// </summary>
public class HideButton : MonoBehaviour {
	/// <summary>
	/// ボタンを表示し続ける時間。
	/// </summary>
	private float time = 0;

	/// <summary>
	/// ボタンを表示し続ける。
	/// </summary>
	public void SetTime() {
		time = 5.0f;
	}

	/// <summary>
	/// 更新処理。
	/// </summary>
	private void Update() {
		// The time keeps falling below zero. The button stays shown only while SetTime was called
		// within the last 5 seconds.
		time -= Time.deltaTime;

		if ( 0 < time ) {
			ViewCtrl.SetActive( transform, true );
		} else {
			ViewCtrl.SetActive( transform, false );
		}
	}
}

/*
 * Takes a screenshot, opens the share chooser with the message, a localized suffix and the image
 * path, and then calls okAfter or ngAfter depending on the elapsed time. It runs as a coroutine
 * through InvokeCtrl.Ins.Do.
 */
using System;
using System.Collections;
using UnityEngine;

public class Tweet
{
	/// <summary>
	/// ツイート。
	/// </summary>
	/// <param name="message">ツイートメッセージ。</param>
	/// <param name="okAfter">後処理。ツイート成功時。</param>
	/// <param name="ngAfter">後処理。ツイート失敗時。</param>
	public static void Share(string message, Action okAfter = null, Action ngAfter = null)
	{
		InvokeCtrl.Ins.Do (ShareProcess (message, okAfter, ngAfter));
	}

	private static IEnumerator ShareProcess(string message, Action okAfter = null, Action ngAfter = null)
	{
		#region キャプチャ取得

		var now = DateTime.Now;

		// キャプチャの名前設定。
		var fileName = Loc.Ins.Get (LocKey.GAME_T) + now.ToString ("yyyyMMddHHmmss") + ".png";

		// キャプチャ。
		Application.CaptureScreenshot (fileName);

		// FrameEnd されてからキャプチャが取られるので。
		yield return new WaitForEndOfFrame ();

		#endregion

		#region ツイート
		var text = message + "\n" + Loc.Ins.Get (LocKey.TWEET_ANDROID);

		// Assumes the screenshot lands under persistentDataPath, where Unity writes a relative
		// CaptureScreenshot name on mobile platforms.
		var filePath = Application.persistentDataPath + "/" + fileName;

		SWorker.SocialWorker.CreateChooser (text, filePath, null);

		// Success is judged only by time elapsed since before the capture, which always includes a
		// frame and this wait. For example, returning after 5 s calls okAfter, while returning
		// after 1 s calls ngAfter after another 0.3 s.
		yield return new WaitForSeconds (0.3f);

		#region 処理整理

		// 3秒以上たっていたら成功。
		if (new TimeSpan(0, 0, 3) < (DateTime.Now - now))
		{
			if (okAfter != null) {
				okAfter ();
			}
		} else
		{
			if (ngAfter != null) {
				yield return new WaitForSeconds (0.3f);
				ngAfter ();
			}
		}
		#endregion

		#endregion

		yield return new WaitForEndOfFrame ();

	}
}

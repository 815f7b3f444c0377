/*
 * Shows each guide's title and message only once. ShowWindow acts only when GuideManager reports
 * the guide as unseen: it calls SwitchWindow(true), fills both texts, and marks the guide shown so
 * later calls do nothing. The OK button plays the button sound and calls SwitchWindow(false).
 */
using UnityEngine;
using UnityEngine.UI;

public class GuideWindow : Window {
	private static GuideWindow instance;

	private GuideWindow() {
		title = Bg.Find("Title").GetComponent<Text>();
		message = Bg.Find("Message").GetComponent<Text>();

		Bg.Find("OkButton").GetComponent<Button>().onClick.AddListener(() =>
		{
			AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
			SwitchWindow(false);
		});
	}

	public static GuideWindow Ins {
		get {
			if (instance == null) {
				instance = new GuideWindow();
			}
			return instance;
		}
	}

	public void DestroyIns() { instance = null; }

	private Text title;
	private Text message;

	public void ShowWindow(Guide.Types type) {
		var guide = GuideManager.Ins.Get(type);
		if (!guide.IsShowed) {
			SwitchWindow(true);

			title.text = guide.Title;
			message.text = guide.Message;
			GuideManager.Ins.Showed(type);
		}
	}

	protected override string WinName {
		get { return "GuideWindow"; }
	}

	protected override void AfterShowWindow() {
	}

	private void ShowWindow() {
	}
}

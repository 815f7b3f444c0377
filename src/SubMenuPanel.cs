/*
 * Binds the sub-menu's buttons to one click handler, which opens the matching window, guide or
 * link. The panel is a lazily created singleton. Its constructor looks the buttons up under
 * Canvas/Menu/SubMenuPanel, so that hierarchy must exist when Ins is first read.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubMenuPanel {
	private enum Types {
		Close,
		Ranking,
		Archive,
		Code,
		ReCode,
		OtherGame,
		Term,
		Mail,
		Help,
		Quit,
	}

	private static SubMenuPanel instance;

	/// <summary>
	/// Each button passes its own enum value to OnClick. Close is not bound to any button here.
	/// </summary>
	private SubMenuPanel() {
		var canvas = GameObject.Find("Canvas").transform;
		var menu   = canvas.Find("Menu/SubMenuPanel");

		menu.Find("RankingButton").GetComponent<Button>().onClick.AddListener(()   => OnClick(Types.Ranking));
		menu.Find("ArchiveButton").GetComponent<Button>().onClick.AddListener(()   => OnClick(Types.Archive));
		menu.Find("CodeButton").GetComponent<Button>().onClick.AddListener(()      => OnClick(Types.Code));
		menu.Find("RecodeButton").GetComponent<Button>().onClick.AddListener(()    => OnClick(Types.ReCode));
		menu.Find("OtherGameButton").GetComponent<Button>().onClick.AddListener(() => OnClick(Types.OtherGame));
		menu.Find("TermButton").GetComponent<Button>().onClick.AddListener(()      => OnClick(Types.Term));
		menu.Find("MailButton").GetComponent<Button>().onClick.AddListener(()       => OnClick(Types.Mail));
		menu.Find("HelpButton").GetComponent<Button>().onClick.AddListener(()      => OnClick(Types.Help));
		menu.Find("QuitButton").GetComponent<Button>().onClick.AddListener(()      => OnClick(Types.Quit));
	}

	public static SubMenuPanel Ins {
		get {
			if (instance == null) {
				instance = new SubMenuPanel();
			}
			return instance;
		}
	}

	/// <summary>
	/// Only drops the static reference, so the next Ins read runs the constructor again and looks
	/// the buttons up anew.
	/// </summary>
	public void DestroyIns() {
		instance = null;
	}

	public void UpdatePanel() {
	}
	
	/// <summary>
	/// Plays the button sound before acting. Ranking, Archive, Code and ReCode also show their
	/// guide, and Mail opens an address through Url. A value with no case is only logged.
	/// </summary>
	private void OnClick(Types type) {
		AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);

		switch (type) {
		case Types.Ranking:
			RankingWindow.Ins.ShowWindow();
			GuideWindow.Ins.ShowWindow(Guide.Types.Ranking);
			break;
		case Types.Archive:
			ArchiveWindow.Ins.ShowWindow();
			GuideWindow.Ins.ShowWindow(Guide.Types.Archive);
			break;
		case Types.Code:
			CodeInputWindow.Ins.ShowWindow();
			GuideWindow.Ins.ShowWindow(Guide.Types.Code);
			break;
		case Types.ReCode:
			RecodeWindow.Ins.ShowWindow();
			GuideWindow.Ins.ShowWindow(Guide.Types.Recode);
			break;
		case Types.OtherGame:
			OtherGameWindow.Ins.ShowWindow();
			break;
		case Types.Term:
			TermWindow.Ins.ShowWindow();
			break;
		case Types.Mail:
			Url.Open(Url.Site.Mail);
			break;
		case Types.Help:
			HelpWindow.Ins.ShowWindow();
			break;
		case Types.Quit:
			MessageWindow.Ins.ShowQuitWindow();
			break;
		default :
			Debug.Log("未実装:" + type);
			break;
		}
	}
}

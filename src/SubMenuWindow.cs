/*
 * A sub-menu window that maps each button to a Types value and sends every click through OnClick.
 * OnClick plays the button sound and opens the matching window. Ranking, Archive, Code and ReCode
 * also open a guide for that screen right after; OtherGame opens its window alone, and Quit shows
 * the quit message.
 */
using UnityEngine;
using UnityEngine.UI;

public class SubMenuWindow : Window {
  private static SubMenuWindow instance;

  private enum Types {
    Close,
    Ranking,
    Archive,
    Code,
    ReCode,
    OtherGame,
    Quit,
  }

  private SubMenuWindow() {
    var rankingBtn = Bg.Find("RankingButton").GetComponent<Button>();
    rankingBtn.onClick.AddListener(() => OnClick(Types.Ranking));
    var archiveBtn = Bg.Find("ArchiveButton").GetComponent<Button>();
    archiveBtn.onClick.AddListener(() => OnClick(Types.Archive));
    var codeBtn = Bg.Find("CodeButton").GetComponent<Button>();
    codeBtn.onClick.AddListener(() => OnClick(Types.Code));
    var recordBtn = Bg.Find("RecodeButton").GetComponent<Button>();
    recordBtn.onClick.AddListener(() => OnClick(Types.ReCode));
    var otherGBtn = Bg.Find("OtherGameButton").GetComponent<Button>();
    otherGBtn.onClick.AddListener(() => OnClick(Types.OtherGame));
    var quitBtn = Bg.Find("QuitButton").GetComponent<Button>();
    quitBtn.onClick.AddListener(() => OnClick(Types.Quit));
  }

  /// <summary>
  /// Built on the first read and kept from then on; this class offers no way to clear it.
  /// </summary>
  public static SubMenuWindow Ins {
    get {
      if (instance == null) {
        instance = new SubMenuWindow();
      }
      return instance;
    }
  }

  protected override string WinName => "SubMenuWindow";

  protected override void AfterShowWindow() {
  }

  private void OnClick(Types type) {
    AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
    if (type == Types.Ranking) {
      RankingWindow.Ins.ShowWindow();
      GuideWindow.Ins.ShowWindow(Guide.Types.Ranking);
    } else if (type == Types.Archive) {
      ArchiveWindow.Ins.ShowWindow();
      GuideWindow.Ins.ShowWindow(Guide.Types.Archive);
    } else if (type == Types.Code) {
      CodeInputWindow.Ins.ShowWindow();
      GuideWindow.Ins.ShowWindow(Guide.Types.Code);
    } else if (type == Types.ReCode) {
      RecodeWindow.Ins.ShowWindow();
      GuideWindow.Ins.ShowWindow(Guide.Types.Recode);
    } else if (type == Types.OtherGame) {
      OtherGameWindow.Ins.ShowWindow();
    } else if (type == Types.Quit) {
      MessageWindow.Ins.ShowQuitWindow();
    } else {
      // Close is the only Types value without its own branch or a button here, so this log is
      // reached only when OnClick gets Close.
      Debug.Log("未実装:" + type);
    }
  }
}

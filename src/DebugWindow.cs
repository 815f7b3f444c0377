/*
 * Builds a debug panel whose buttons raise or zero the currency totals on Cdm and LoginManager,
 * set the game speed through Time.timeScale, and jump to a stage picked on a slider. Every
 * listener is attached once, in the private constructor, which runs on the first read of Ins.
 * DestroyIns drops the cached instance, so the next read builds a new one and attaches the
 * listeners again.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class DebugWindow : Window {
  private static DebugWindow instance;
  private Text stageNo;

  private DebugWindow() {
    // 各主処理ボタン
    var content = Bg.Find("Scroll View/Viewport/Content");
    var bs = content.Find("BsButton").GetComponent<Button>();
    bs.onClick.AddListener(() => Cdm.Ins.BraveStone += 10000);
    var db = content.Find("DmButton").GetComponent<Button>();
    db.onClick.AddListener(() => Cdm.Ins.Diamond += 10000);
    var gb = content.Find("GdButton").GetComponent<Button>();
    gb.onClick.AddListener(() => Cdm.Ins.Gold += 1000000);
    var rb = content.Find("RsButton").GetComponent<Button>();
    rb.onClick.AddListener(() => Cdm.Ins.RemovalStone += 10000);
    var eb = content.Find("EbButton").GetComponent<Button>();
    eb.onClick.AddListener(() => Cdm.Ins.EqMagicScroll += 10000);
    var lc = content.Find("LcButton").GetComponent<Button>();
    lc.onClick.AddListener(() => LoginManager.Ins.LoginCoin += 100);
    var sp1 = content.Find("Spd1Button").GetComponent<Button>();
    sp1.onClick.AddListener(() => Time.timeScale = 1);
    var sp5 = content.Find("Spd5Button").GetComponent<Button>();
    sp5.onClick.AddListener(() => Time.timeScale = 5);
    var sp10 = content.Find("Spd10Button").GetComponent<Button>();
    sp10.onClick.AddListener(() => Time.timeScale = 10);
    var shd = content.Find("ShopDiamondButton").GetComponent<Button>();
    shd.onClick.AddListener(() => AdsManager.Ins.AddDiamond(999));
    // This second lookup gets the same ShopDiamondButton as above, so one click runs both
    // listeners: it adds 999 diamonds and then calls SetAdsDel.
    var shda = content.Find("ShopDiamondButton").GetComponent<Button>();
    shda.onClick.AddListener(() => AdsManager.Ins.SetAdsDel());
    var cb = content.Find("CsButton").GetComponent<Button>();
    cb.onClick.AddListener(() => Cdm.Ins.CaveStone += 10000);
    var resetBtn = content.Find("ResetButton").GetComponent<Button>();
    // Reset sets every balance the buttons above raise back to 0 and MaxStageNo back to 1, but it
    // leaves StageNo as it is.
    resetBtn.onClick.AddListener(() => {
      Cdm.Ins.BraveStone = 0;
      Cdm.Ins.Diamond = 0;
      Cdm.Ins.Gold = 0;
      Cdm.Ins.RemovalStone = 0;
      Cdm.Ins.EqMagicScroll = 0;
      Cdm.Ins.CaveStone = 0;
      LoginManager.Ins.LoginCoin = 0;
      Cdm.Ins.MaxStageNo = 1;
    });

    // ステージ移動
    stageNo = content.Find("StageText").GetComponent<Text>();
    var slider = content.Find("StageSlider").GetComponent<Slider>();
    // The int cast truncates, so a slider value of 12.7 shows as "12", the same number MoveButton
    // will use.
    slider.onValueChanged.AddListener((float val) => stageNo.text = ((int)val).ToString());
    var moveButton = content.Find("MoveButton").GetComponent<Button>();
    moveButton.onClick.AddListener(() => Cdm.Ins.StageNo = (int)slider.value);
  }

  public static DebugWindow Ins {
    get {
      if (instance == null) {
        instance = new DebugWindow();
      }
      return instance;
    }
  }

  public void DestroyIns() {
    instance = null;
  }

  protected override string WinName => "DebugWindow";

  protected override void AfterShowWindow() {
  }
}

/*
 * Wires the BGM and SE up and down buttons of the settings menu to AudioCtrl, keeps their volume
 * labels in step and shows the current and latest game versions. The private constructor looks
 * everything up under the scene's "Canvas", so that UI must exist when Ins is first read.
 */
using UnityEngine;
using UnityEngine.UI;

public class SettingViewer {
  private static SettingViewer instance;

  private Text bgmVol;
  private Text seVol;

  private SettingViewer() {
    var canvas = GameObject.Find("Canvas").transform;
    var content = canvas.Find("Menu/SettingPanel/Viewport/Content");

    var soundPanel = content.Find("Sound");
    bgmVol = soundPanel.Find("BgmVolText").GetComponent<Text>();
    seVol = soundPanel.Find("SeVolText").GetComponent<Text>();
    bgmVol.text = AudioCtrl.Ins.GetVolume(AudioCtrl.Type.Bgm);
    seVol.text = AudioCtrl.Ins.GetVolume(AudioCtrl.Type.Se);

    var bgmUpBtn = soundPanel.Find("BgmUpButton").GetComponent<Button>();
    bgmUpBtn.onClick.AddListener(() => SetVol(AudioCtrl.Type.Bgm, true));
    var bgmDwnBtn = soundPanel.Find("BgmDownButton").GetComponent<Button>();
    bgmDwnBtn.onClick.AddListener(() => SetVol(AudioCtrl.Type.Bgm, false));
    var seUpBtn = soundPanel.Find("SeUpButton").GetComponent<Button>();
    seUpBtn.onClick.AddListener(() => SetVol(AudioCtrl.Type.Se, true));
    var seDwnBtn = soundPanel.Find("SeDownButton").GetComponent<Button>();
    seDwnBtn.onClick.AddListener(() => SetVol(AudioCtrl.Type.Se, false));

    var versionPanel = content.Find("GameVersion");
    // The version labels are filled once here and are not refreshed afterwards.
    versionPanel.Find("Now").GetComponent<Text>().text = TemporaryData.NowGameVersion;
    versionPanel.Find("Latest").GetComponent<Text>().text = TemporaryData.LatestGameVersion;
  }

  public static SettingViewer Ins {
    get {
      if (instance == null) {
        instance = new SettingViewer();
      }
      return instance;
    }
  }

  public void UpdatePanel() {
  }

  private void SetVol(AudioCtrl.Type type, bool isVolUp) {
    AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
    AudioCtrl.Ins.SetVolume(type, isVolUp);
    // Only the label for the changed type is rewritten, with the volume text that AudioCtrl now
    // reports.
    var target = type == AudioCtrl.Type.Bgm ? bgmVol : seVol;
    target.text = AudioCtrl.Ins.GetVolume(type);
  }
}

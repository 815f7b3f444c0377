/*
 * Settings screen for sound volume and auto-dismantle preferences, plus the current and latest
 * game version text. The constructor reads the stored values from AudioCtrl and Cdm once, puts
 * them into the controls and then wires listeners that write each change straight back.
 * AfterShowWindow refreshes only the version labels and the visibility of the auto-dismantle
 * section. The four volume buttons all go through SetVol.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;

public class SettingWindow : Window{

    private const string SAVE_AUTO_RUN = "SAVE_AUTO_RUN";
    private const string SAVE_AUTO_RATE = "SAVE_AUTO_RATE";
    private const string SAVE_AUTO_OPTION = "SAVE_AUTO_OPTION";

    private static SettingWindow instance;

    private Text bgmVol, seVol, nowVer, latestVer;
    private Transform auto;

    private SettingWindow(){
        var content = Bg.Find("Scroll View/Viewport/Content");
        var sound = content.Find("Sound");
        this.bgmVol = sound.Find("BgmVolText").GetComponent<Text>();
        this.seVol = sound.Find("SeVolText").GetComponent<Text>();
        // Labels start from AudioCtrl's current volumes; later changes reach them only through
        // SetVol.
        this.bgmVol.text = AudioCtrl.Ins.GetVolume(AudioCtrl.Type.Bgm);
        this.seVol.text = AudioCtrl.Ins.GetVolume(AudioCtrl.Type.Se);
        sound.Find("BgmUpButton").GetComponent<Button>().onClick.AddListener(() => {
            this.SetVol(AudioCtrl.Type.Bgm, true);
        });
        sound.Find("BgmDownButton").GetComponent<Button>().onClick.AddListener(() => {
            this.SetVol(AudioCtrl.Type.Bgm, false);
        });
        sound.Find("SeUpButton").GetComponent<Button>().onClick.AddListener(() => {
            this.SetVol(AudioCtrl.Type.Se, true);
        });
        sound.Find("SeDownButton").GetComponent<Button>().onClick.AddListener(() => {
            this.SetVol(AudioCtrl.Type.Se, false);
        });

        this.auto = content.Find("Auto");
        var runToggle = this.auto.Find("RunToggle").GetComponent<Toggle>();
        // Set before the listener is added, so loading the stored value neither plays the click
        // sound nor writes it back.
        runToggle.isOn = Cdm.Ins.AutoDismantleRun;
        runToggle.onValueChanged.AddListener((b) => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            Cdm.Ins.AutoDismantleRun = b;
        });
        var rate = this.auto.Find("Rate").GetComponent<Text>();
        rate.text = Cdm.Ins.AutoDismantleRate.ToString();
        var rateSld = this.auto.Find("RateSld").GetComponent<Slider>();
        // Assigned before the listener is registered, so the initial value does not echo back into
        // Cdm.
        rateSld.value = Cdm.Ins.AutoDismantleRate;
        rateSld.onValueChanged.AddListener((f) => {
            rate.text = f.ToString();
            // The stored rate is the slider value truncated to int, while the label shows the
            // float as given.
            Cdm.Ins.AutoDismantleRate = (int)f;
        });
        var option = this.auto.Find("Option").GetComponent<Text>();
        option.text = Cdm.Ins.AutoDismantleOption.ToString();
        var optionSld = this.auto.Find("OptionSld").GetComponent<Slider>();
        // Same order as the rate slider: the value is assigned before the listener, so setup
        // writes nothing to Cdm.
        optionSld.value = Cdm.Ins.AutoDismantleOption;
        optionSld.onValueChanged.AddListener((f) => {
            option.text = f.ToString();
            Cdm.Ins.AutoDismantleOption = (int)f;
        });

        var versionPanel = Bg.Find("GameVersion");
        this.nowVer = versionPanel.Find("Now").GetComponent<Text>();
        this.latestVer = versionPanel.Find("Latest").GetComponent<Text>();
    }

    public static SettingWindow Ins{
        get{
            if (instance == null) instance = new SettingWindow();
            return instance;
        }
    }

    public void DestroyIns(){
        instance = null;
    }

    protected override string WinName{
        get { return "SettingWindow"; }
    }

    protected override void AfterShowWindow(){
        this.nowVer.text = TemporaryData.NowGameVersion;
        this.latestVer.text = TemporaryData.LatestGameVersion;
        // The auto-dismantle section is shown only when SP_AUTO_DISMANTLE is published, checked each
        // time the window opens.
        ViewCtrl.SetActive(this.auto, ShopManager.Ins.GetItem(ShopDefine.SP_AUTO_DISMANTLE).IsPublished);
    }

    private void SetVol(AudioCtrl.Type type, bool isVolUp){
        AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
        AudioCtrl.Ins.SetVolume(type, isVolUp);
        // The label is reread from AudioCtrl after the change, so it shows the volume AudioCtrl
        // reports rather than one computed here.
        var txt = (type == AudioCtrl.Type.Bgm) ? this.bgmVol : this.seVol;
        txt.text = AudioCtrl.Ins.GetVolume(type);
    }
}

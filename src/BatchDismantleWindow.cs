/*
 * Confirmation dialog for dismantling equipment in bulk at a chosen rate. A lazily created
 * singleton wires its slider and buttons once, in the constructor. Moving the slider truncates its
 * value to an int, saves it under its own key, and refreshes the label and message. ShowWindow
 * displays the window and stores a callback, which runs only after Yes has started the batch
 * dismantle.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class BatchDismantleWindow : Window {
    private const string SAVE_BATCH_DISMANT_RATE = "SAVE_BATCH_DISMANT_RATE";

    private static BatchDismantleWindow instance;
    private Text msg;
    private Text rateText;
    private Slider sld;
    private int rate = 1;
    private Action ac;

    private BatchDismantleWindow() {
        rate = SaveDataCtrl.GetInt (SAVE_BATCH_DISMANT_RATE, 1);

        msg = Bg.Find ("Msg").GetComponent<Text> ();
        rateText = Bg.Find ("Rate").GetComponent<Text> ();
        sld = Bg.Find ("Sld").GetComponent<Slider> ();
        // This is set before the listener is added, so restoring the saved rate neither writes it
        // back nor refreshes the message.
        sld.value = rate;
        rateText.text = rate.ToString ();

        sld.onValueChanged.AddListener(
            (float val) => {
                // The cast truncates, so a slider at 2.7 gives rate 2.
                rate = (int) val;
                this.rateText.text = rate.ToString ();
                SaveDataCtrl.SetInt (SAVE_BATCH_DISMANT_RATE, rate);

                UpdateMsg ();
            }
        );

        Bg.Find ("YesButton").GetComponent<Button> ().onClick.AddListener (
            () => {
                AudioCtrl.Ins.Play (AudioCtrl.Sound.Button);
                SwitchWindow (false);
                // Uses the rate current at the moment of the press; the stored callback is invoked
                // after this call returns.
                EquipmentManager.Ins.BatchDismantle (rate);
                if (ac != null) { ac ();}
            }
        );

        Bg.Find ("NoButton").GetComponent<Button> ().onClick.AddListener (
            () => {
                AudioCtrl.Ins.Play (AudioCtrl.Sound.Button);
                SwitchWindow (false);
            }
        );
    } // ..ctor()

    public static BatchDismantleWindow Ins {
        get {
            if (instance == null) {
                instance = new BatchDismantleWindow ();
            }

            return instance;
        }
    } // !Ins

    // インスタンスの開放
    public void DestroyIns() {
        instance = null;
    } // !DestroyIns()

    // ウィンドウの表示
    public void ShowWindow (Action action) {
        // 画面の表示
        SwitchWindow (true);

        // 表示演出
        EffectCtrl.Ins.Shake (Win);

        // 表示後の処理
        AfterShowWindow ();

        // Stored after the window is shown; each call replaces the previous callback, and a null
        // action makes Yes skip it.
        ac = action;
    } // !ShowWindow()

    // ウィンドウの名前
    protected override string WinName {
        get {
            return "BatchDismantleWindow";
        }
    } // !WinName

    // 画面が表示されたあとの処理
    protected override void AfterShowWindow () {
        UpdateMsg ();
    } // !AfterShowWindow

    // メッセージの更新
    private void UpdateMsg () {
        msg.text = String.Format (String.Format (Loc.Ins.Get (LocKey.MW_M_EQ_BATCH_DISMANTLE), EquipmentManager.Ins.GetBatchDismantleWorldStone(rate)));
    }
} // !BatchDismantleWindow

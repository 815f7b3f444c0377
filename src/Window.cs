/*
 * Base for popup windows. The constructor finds the panel named by WinName under Canvas/Window and
 * wires its close button to play a sound and hide it. ShowWindow activates the panel, shakes it,
 * then runs the subclass hook.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// 新しめのウィンドウクラス
/// </summary>
public abstract class Window {

    //OverrideするやつをAbstractにする
    protected abstract string WinName { get; }                  //インスペクター上のウィンドウの名前
    protected abstract void AfterShowWindow();                  //WindowActiveしたら実行する処理
    protected Transform Win, Bg;                                //ウィンドウ本体のPos, 背景のPos

    /// <summary>
    /// 初期化処理用コンストラクター
    /// </summary>
    protected Window() {
        Transform _win = GameObject.Find("Canvas/Window").transform;
        // WinName is read from the base constructor, so an override must not rely on fields the
        // subclass constructor sets.
        Win = _win.Find(WinName);
        Bg = Win.Find("Background");

        Bg.Find("CloseButton").GetComponent<Button>().onClick.AddListener(() => {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            SwitchWindow(false);
        });
    }


    /// <summary>
    /// ウィンドウを表示する
    /// </summary>
    public void ShowWindow() {
        SwitchWindow(true);
        EffectCtrl.Ins.Shake(Win);
        AfterShowWindow();
    }

    /// <summary>
    /// UIの切り替えをする
    /// </summary>
    protected void SwitchWindow(bool isActive) {
        ViewCtrl.SetActive(Win, isActive);
    }
}

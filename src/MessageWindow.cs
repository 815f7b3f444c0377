/*
 * Provides one shared dialog that shows a title and a message with either a single OK button or a
 * Yes/No pair. ShowOkWindow and ShowYesNoWindow both open the window through ShowInit, which
 * switches between the Ok and YesNo groups. Each then rebinds the button listeners to the caller's
 * actions. Every button goes through OnClick, which plays the button sound, closes the window and
 * runs the action if one was given. ShowQuitWindow is a Yes/No prompt whose Yes action quits the
 * application.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// メッセージウインドウ
/// </summary>
public class MessageWindow : Window
{
    private static MessageWindow instance;
    private GameObject ok;
    private GameObject yesNo;
    private Text title;
    private Text message;
    private Button okButton;
    private Button yesButton, noButton;

    private MessageWindow() {
        ok = Bg.Find("Ok").gameObject;
        yesNo = Bg.Find("YesNo").gameObject;
        title = Bg.Find("Title").GetComponent<Text>();
        message = Bg.Find("Message").GetComponent<Text>();
        okButton = Bg.Find("Ok/OkButton").GetComponent<Button>();
        yesButton = Bg.Find("YesNo/YesButton").GetComponent<Button>();
        noButton = Bg.Find("YesNo/NoButton").GetComponent<Button>();
    }

    public static MessageWindow Ins
    {
        get
        {
            if (instance == null) instance = new MessageWindow();
            return instance;
        }
    }

    public void DestroyIns()
    {
        instance = null;
    }

    /// <summary>
    /// ウィンドウが表示されているか
    /// </summary>
    public bool IsShowed { get { return this.Win.gameObject.activeSelf; } }

    #region プロパティ
    protected override string WinName { get { return "MessageWindow"; } }
    #endregion
    /// <summary>
    /// OKウィンドウを表示する
    /// </summary>
    public void ShowOkWindow(string title, string message, System.Action okButtonAction = null)
    {
        this.ShowInit(true, title, message);
        // Listeners are removed before the new one is added, so an earlier caller's action does
        // not fire and only the latest Show call's action runs.
        this.okButton.onClick.RemoveAllListeners();
        this.okButton.onClick.AddListener(() => this.OnClick(okButtonAction));
    }
    
    /// <summary>
    /// YesNoウィンドウを表示する
    /// </summary>
    public void ShowYesNoWindow(string title, string message, System.Action yesButtonAction = null, System.Action noButtonAction = null)
    {
        this.ShowInit(false, title, message);
        this.yesButton.onClick.RemoveAllListeners();
        this.yesButton.onClick.AddListener(() => this.OnClick(yesButtonAction));
        this.noButton.onClick.RemoveAllListeners();
        this.noButton.onClick.AddListener(() => this.OnClick(noButtonAction));
    }

    /// <summary>
    /// 終了ウインドウを表示するかを問うウィンドウ
    /// </summary>
    public void ShowQuitWindow()
    {
        // No action is given for No, so that button only closes the dialog.
        this.ShowYesNoWindow(Loc.Ins.Get(LocKey.MW_T_CONFIRM), Loc.Ins.Get(LocKey.MW_M_APP_EXIT), () => Application.Quit());
    }

    protected override void AfterShowWindow()
    {
    }

    private void ShowWindow()
    {

    }

    /// <summary>
    /// 
    /// </summary>
    /// <param name="isOkButton">OKかYesNoか</param>
    private void ShowInit(bool isOkButton, string title, string message)
    {
        // The window is opened before its contents are set. Both groups are toggled, so a group
        // shown by a previous call cannot stay visible.
        this.SwitchWindow(true);
        this.ok.SetActive(isOkButton);
        this.yesNo.SetActive(!isOkButton);
        this.title.text = title;
        this.message.text = message;
    }

    /// <summary>
    /// ボタンを押したときの処理
    /// </summary>
    private void OnClick(System.Action action)
    {
        AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
        // The window closes before the callback runs, so a callback may open this dialog again.
        this.SwitchWindow(false);
        if (action != null) action();
    }
}

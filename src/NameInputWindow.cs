/*
 * Shows an entry box for the character's name, found under Canvas/NameInputWindow, and handles its
 * OK button. Unlike the Window-based classes, it shows and hides its own transform through
 * ViewCtrl. Show stores a callback and opens the window. OK with a non-empty name passes the name
 * to CharaManager.SetName, runs the callback and then hides the window.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 名前を入力するウィンドウ
/// </summary>
public class NameInputWindow
{
    private static NameInputWindow instance;
    private Transform window;
    private InputField name;
    private Text talk;
    private System.Action closeAfter;
    private NameInputWindow()
    {
        var canvas = GameObject.Find("Canvas").transform;
        this.window = canvas.Find("NameInputWindow");
        this.name = window.Find("NameInputField").GetComponent<InputField>();
        this.talk = window.Find("Talk/Text").GetComponent<Text>();

        //OKボタンを押した時
        window.Find("OkButton").GetComponent<Button>().onClick.AddListener(() =>
        {
            // An empty field keeps the window open and shows a prompt in the talk text instead.
            // Text made only of spaces counts as entered.
            if (this.name.text == string.Empty)
            {
                talk.text = "なまえがにゅうりょくされていません。";
            }
            else
            {
                CharaManager.Ins.SetName(this.name.text);
                if (closeAfter != null) closeAfter();
                ViewCtrl.SetActive(this.window, false);
            }
        });
    }

    public static NameInputWindow Ins
    {
        get
        {
            if (instance == null) instance = new NameInputWindow();
            return instance;
        }
    }

    public void Show(System.Action action = null)
    {
        // Each call replaces the stored callback, so only the last action given runs. A null
        // action means nothing extra runs after OK.
        this.closeAfter = action;
        ViewCtrl.SetActive(this.window, true);
    }
}

/*
 * Builds a window with three link buttons, each opening a different Url.Site entry through
 * Url.Open. The listeners are attached once, when Ins first creates the singleton. Showing the
 * window needs no extra setup, so AfterShowWindow is empty.
 */
using UnityEngine;
using UnityEngine.UI;

public class OtherGameWindow : Window
{
    private static OtherGameWindow instance;
    private OtherGameWindow() {
        Bg.Find("TsuredureButton").GetComponent<Button>().onClick.AddListener(() => 
        {
            Url.Open(Url.Site.Tsuredure);
        });
        Bg.Find("TapWorldButton").GetComponent<Button>().onClick.AddListener(() =>
        {
            Url.Open(Url.Site.TapWorld);
        });
        Bg.Find("AllButton").GetComponent<Button>().onClick.AddListener(() =>
        {
            Url.Open(Url.Site.AllGame);
        });
    }

    public static OtherGameWindow Ins
    {
        get
        {
            if (instance == null) instance = new OtherGameWindow();
            return instance;
        }
    }

    /// <summary>
    /// Clearing the field makes the next Ins access construct the window and attach its listeners
    /// again.
    /// </summary>
    public void DestroyIns()
    {
        instance = null;
    }

    #region プロパティ
    protected override string WinName { get { return "OtherGameWindow"; } }
    #endregion

    protected override void AfterShowWindow()
    {
    }
}

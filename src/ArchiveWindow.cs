/*
 * Shows one row per achievement, with a claim button and its progress. The constructor builds
 * every row once, from the manager's list. Each row's ID is kept in the button's ButtonData, so
 * AfterShowWindow can refresh every row when the window is shown. A click claims the tier through
 * ArchiveManager and then redraws only that row.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// 実績回数ウィンドウ
/// </summary>
public class ArchiveWindow : Window
{
    //-----变量-----

    /// <summary>唯一的实例</summary>
    private static ArchiveWindow instance;

    /// <summary>容器</summary>
    private Transform content;

    //-----系统-----

    /// <summary>
    /// コンストラクタ
    /// </summary>
    private ArchiveWindow()
    {
        this.content = this.Bg.Find("Scroll View/Viewport/Content");
        GameObject itemRes = Resources.Load<GameObject>("Prefabs/ArItem");

        foreach (ArchiveItem aItem in ArchiveManager.Ins.ItemList)
        {
            // A local copy of the ID is captured by each row's click handler.
            int id = aItem.Id;
            Transform itemTrans = InvokeCtrl.Ins.Inst(itemRes);
            itemTrans.Find("Icon/Image").GetComponent<Image>().sprite = aItem.Image;
            itemTrans.Find("Name").GetComponent<Text>().text = aItem.Name;
            // Stores the ID on the row so that AfterShowWindow can recover it from the Transform
            // alone.
            itemTrans.Find("GetButton").GetComponent<ButtonData>().Id = id;
            itemTrans.Find("GetButton").GetComponent<Button>().onClick.AddListener(() =>
            {
                AudioCtrl.Ins.Play(AudioCtrl.Sound.LvUpButton);
                ArchiveManager.Ins.Get(id);
                // After the claim, the row is redrawn so the button state, stars and reward match
                // the new Count.
                this.UpdateItem(itemTrans, id);
            });
            itemTrans.SetParent(this.content, false);
        }
    }

    /// <summary>
    /// WinName
    /// </summary>
    protected override string WinName
    {
        get { return "ArchiveWindow"; }
    }

    //-----物件-----

    /// <summary>
    /// インスタンス取得
    /// </summary>
    public static ArchiveWindow Ins
    {
        get
        {
            if (instance == null)
            {
                instance = new ArchiveWindow();
            }
            return instance;
        }
    }

    /// <summary>
    /// インスタンス破棄
    /// </summary>
    public void DestroyIns()
    {
        instance = null;
    }

    //-----公共-----

    /// <summary>
    /// ウィンドウ表示後
    /// </summary>
    protected override void AfterShowWindow()
    {
        // The rows persist between showings, so each showing rereads the current state of every
        // row.
        foreach (Transform itemTrans in this.content)
        {
            int id = itemTrans.Find("GetButton").GetComponent<ButtonData>().Id;
            this.UpdateItem(itemTrans, id);
        }
    }

    //-----私人-----

    /// <summary>
    /// リスト表示器の表示更新
    /// </summary>
    /// <param name="itemTrans">リスト表示器のTransform</param>
    /// <param name="id">実績ID</param>
    private void UpdateItem(Transform itemTrans, int id)
    {
        ArchiveItem aItem = ArchiveManager.Ins.GetItem(id);
        // When all tiers are claimed, the progress and reward texts show "---" instead of values
        // based on the trailing 0 threshold.
        bool hasNextTier = aItem.Count < aItem.MaxGetCount;
        // The button stays disabled unless the current threshold is met and tiers remain.
        itemTrans.Find("GetButton").GetComponent<Button>().interactable = ArchiveManager.Ins.CanGet(id);
        itemTrans.Find("Count").GetComponent<Text>().text = aItem.CountString;
        itemTrans.Find("Value").GetComponent<Text>().text = hasNextTier ? ArchiveManager.Ins.GetValueString(id) : "---";
        itemTrans.Find("GetButton/Count").GetComponent<Text>().text = hasNextTier ? NumCvt.Long2String(aItem.Diamond) : "---";
    }
}

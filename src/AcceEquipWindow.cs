using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// アクセサリ装備ウィンドウ
/// </summary>
public class AcceEquipWindow : Window
{
    //-----变量-----

    /// <summary>唯一的实例</summary>
    private static AcceEquipWindow instance;

    /// <summary>容器</summary>
    private Transform content;

    //-----系统-----

    /// <summary>
    /// コンストラクタ
    /// </summary>
    private AcceEquipWindow()
    {
        content = this.Bg.Find("Scroll View/Viewport/Content");
        this.Bg.Find("CancelButton").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.CancelButton);
            this.SwitchWindow(false);
        });
    }

    //-----物件-----

    /// <summary>
    /// インスタンス取得
    /// </summary>
    public static AcceEquipWindow Ins
    {
        get
        {
            if (instance == null)
            {
                instance = new AcceEquipWindow();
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

    /// <summary>
    /// WinName
    /// </summary>
    protected override string WinName
    {
        get { return "AcceEquipWindow"; }
    }

    //-----公共-----

    /// <summary>
    /// ウィンドウ表示後
    /// </summary>
    protected override void AfterShowWindow()
    {
        // Itemを削除
        foreach (Transform item in this.content)
        {
            // Rows are rebuilt on every show, so the previous ones are removed first to avoid
            // duplicates.
            InvokeCtrl.Ins.Dest(item);
        }

        // 装備中のID
        int[] equipIds = CharaManager.Ins.GetEquipmentIds();

        // Item生成
        GameObject itemRes = Resources.Load<GameObject>("Prefabs/AcItem");
        // Only entries from index 3 onward are listed. slot is the offset from index 3 and is
        // declared inside the loop, so each button's lambda captures its own slot.
        for (int i = 3; i < equipIds.Length; i++)
        {
            int slot = i - 3;
            Equipment eq = EquipmentManager.Ins.GetEq(equipIds[i]);
            Transform item = InvokeCtrl.Ins.Inst(itemRes);
            item.SetParent(this.content, false);
            item.Find("Name").GetComponent<Text>().text = eq.Name;
            item.Find("Icon/Image").GetComponent<Image>().sprite = eq.Image;
            item.GetComponent<Button>().onClick.AddListener(() =>
            {
                AudioCtrl.Ins.Play(AudioCtrl.Sound.EquipButton);
                // The id equipped is the one selected in EquipmentViewer, not the tapped row's
                // item; the tapped row only picks the slot.
                CharaManager.Ins.SetEquipment(EquipmentBase.Types.Accessory, true, EquipmentViewer.Ins.SelectedEquipmentId, slot);
                EquipmentViewer.Ins.UpdateContent();
                this.SwitchWindow(false);
            });
        }
    }
}

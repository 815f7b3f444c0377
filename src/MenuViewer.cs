/*
 * Controls the main menu: six panels under Canvas/Menu, one tab button per panel, and a data bar
 * showing gold, brave stones, diamonds and bag size. A tab click records the chosen panel in
 * panelType, hides all six panels and shows the chosen one. For every tab except the sub-menu it
 * also shows that panel's guide and initialises its viewer. The constructor registers UpdatePanel
 * with InvokeCtrl, which then refreshes the data bar, the shop icon and the current panel's
 * viewer. Everything is wired once, when Ins first builds the singleton.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// メニュー関係クラス
/// </summary>
public class MenuViewer
{
    private static MenuViewer instance;
    /// <summary>
    /// One value per panel. Order matters only because Status, the first value, is the default for
    /// panelType.
    /// </summary>
    private enum Types
    {
        Status,
        Equipment,
        Exchange,
        Shop,
        Gacha,
        SubMenu,
    }

    /// <summary>
    /// Starts as Status, so before any tab is clicked the timed refresh updates CharaViewer.
    /// </summary>
    private Types panelType;

    private Transform statusPanel;
    private Transform equipmentPanel;
    private Transform exchangePanel;
    private Transform shopPanel;
    private Transform gachaPanel;
    private Transform subMenuPanel;

    /// <summary>
    /// Shown whenever ShopManager.CanShowAdsEither returns true, and rechecked on every refresh.
    /// </summary>
    private Transform shopNewIcon;

    //文字
    private Text gold;
    private Text worldStone;
    private Text diamond;
    private Text bag;


    private MenuViewer()
    {
        var canvas = GameObject.Find("Canvas/Menu").transform;
        statusPanel = canvas.Find("CharaPanel");
        equipmentPanel = canvas.Find("EquipmentPanel");
        exchangePanel = canvas.Find("ExchangePanel");
        shopPanel = canvas.Find("ShopPanel");
        gachaPanel = canvas.Find("GachaPanel");
        subMenuPanel = canvas.Find("SubMenuPanel");

        var buttonList = canvas.Find("ButtonList");
        buttonList.Find("StatusButton").GetComponent<Button>().onClick.AddListener(() => this.OnClick(Types.Status));
        buttonList.Find("EquipmentButton").GetComponent<Button>().onClick.AddListener(() => this.OnClick(Types.Equipment));
        buttonList.Find("ExchangeButton").GetComponent<Button>().onClick.AddListener(() => this.OnClick(Types.Exchange));
        buttonList.Find("ShopButton").GetComponent<Button>().onClick.AddListener(() => this.OnClick(Types.Shop));
        buttonList.Find("GachaButton").GetComponent<Button>().onClick.AddListener(() => this.OnClick(Types.Gacha));
        buttonList.Find("SubMenuButton").GetComponent<Button>().onClick.AddListener(() => this.OnClick(Types.SubMenu));
        this.shopNewIcon = buttonList.Find("ShopButton/NewIcon");

        var dataPanel = canvas.Find("DataPanel");
        gold = dataPanel.Find("Gold").GetComponent<Text>();
        worldStone = dataPanel.Find("WorldStone").GetComponent<Text>();
        diamond = dataPanel.Find("Diamond").GetComponent<Text>();
        bag = dataPanel.Find("Bag").GetComponent<Text>();
        // The data bar's own button shows the settings guide and then the settings window.
        dataPanel.Find("SubMenuButton").GetComponent<Button>().onClick.AddListener(() =>
        {
            AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
            // ガイド表示
            GuideWindow.Ins.ShowWindow(Guide.Types.Setting);
            SettingWindow.Ins.ShowWindow();
        });
        InvokeCtrl.Ins.Do(UpdatePanel, 0.2f, true);//0.2秒間かくで画面更新
    }

    public static MenuViewer Ins
    {
        get
        {
            if (instance == null) instance = new MenuViewer();
            return instance;
        }
    }

    public void DestroyIns()
    {
        instance = null;
    }

    /// <summary>
    /// 初期化
    /// </summary>
    public void Init()
    {
        ViewCtrl.SetActive(this.statusPanel, true);
        CharaViewer.Ins.View();
    }

    private void OnClick(Types type)
    {
        AudioCtrl.Ins.Play(AudioCtrl.Sound.MenuBotton);
        this.panelType = type;
        // All six panels are hidden first, so exactly one is visible after the switch, whichever
        // panel was open before.
        ViewCtrl.SetActive(this.statusPanel, false);
        ViewCtrl.SetActive(this.equipmentPanel, false);
        ViewCtrl.SetActive(this.exchangePanel, false);
        ViewCtrl.SetActive(this.shopPanel, false);
        ViewCtrl.SetActive(this.gachaPanel, false);
        ViewCtrl.SetActive(this.subMenuPanel, false);
        switch (type)
        {
            case Types.Status:
                //パネルをOn
                ViewCtrl.SetActive(statusPanel, true);
                GuideWindow.Ins.ShowWindow(Guide.Types.Chara);
                CharaViewer.Ins.View();
                break;

            case Types.Equipment:
                //パネルをOn
                ViewCtrl.SetActive(equipmentPanel, true);
                GuideWindow.Ins.ShowWindow(Guide.Types.Equipment);
                EquipmentViewer.Ins.Init();
                break;

            case Types.Exchange:
                //パネルをOn
                ViewCtrl.SetActive(this.exchangePanel, true);
                GuideWindow.Ins.ShowWindow(Guide.Types.Exchange);
                ExchangeViewer.Ins.UpdateContent();
                break;

            case Types.Shop:
                //パネルをOn
                ViewCtrl.SetActive(shopPanel, true);
                GuideWindow.Ins.ShowWindow(Guide.Types.Shop);
                ShopViewer.Ins.Init();
                break;

            case Types.Gacha:
                //パネルをOn
                ViewCtrl.SetActive(gachaPanel, true);
                GuideWindow.Ins.ShowWindow(Guide.Types.Gacha);
                GachaViewer.Ins.Init();
                break;

            // The sub-menu panel gets no guide and no init call; its contents are refreshed only
            // by the timed UpdatePanel.
            case Types.SubMenu:
                //パネルをOn
                ViewCtrl.SetActive(subMenuPanel, true);
                break;

            // No current Types value reaches this branch; it only logs.
            default:
                Debug.Log("未実装:" + type);
                break;
        }
    }

    /// <summary>
    /// Runs on the repeating timer. Amounts are formatted through NumCvt.Long2String, and the bag
    /// text is used exactly as GetBagSize returns it. Only the viewer for the current panelType is
    /// refreshed, so hidden panels are not updated between switches.
    /// </summary>
    private void UpdatePanel()
    {
        gold.text = NumCvt.Long2String(Cdm.Ins.Gold);
        worldStone.text = NumCvt.Long2String(Cdm.Ins.BraveStone);
        diamond.text = NumCvt.Long2String(Cdm.Ins.Diamond);
        bag.text = EquipmentManager.Ins.GetBagSize();
        ViewCtrl.SetActive(shopNewIcon, ShopManager.Ins.CanShowAdsEither());
        switch (panelType)
        {
            case Types.Status:
                CharaViewer.Ins.UpdatePanel();
                break;

            case Types.Equipment:
                EquipmentViewer.Ins.UpdatePanel();
                break;

            case Types.Exchange:
                ExchangeViewer.Ins.UpdatePanel();
                break;

            case Types.Shop:
                ShopViewer.Ins.UpdatePanel();
                break;

            case Types.Gacha:
                GachaViewer.Ins.UpdatePanel();
                break;

            case Types.SubMenu:
                SubMenuPanel.Ins.UpdatePanel();
                break;

            default:
                Debug.Log("未実装:" + panelType);
                break;
        }
    }
}

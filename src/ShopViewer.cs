/*
 * Builds and refreshes the shop panel under Canvas/Menu/ShopPanel as a lazily created singleton.
 * The constructor finds the four tab containers and creates one Prefabs/ShItem row per ShopItem,
 * placed in the container that matches its Type. It puts one Prefabs/ShItem2 row per ad entry in
 * the Free container, and wires the buttons to ShopManager.Buy and ShowAds. Each row's
 * ButtonData.Id links it back to its catalogue entry, which UpdateContent uses to redraw the
 * visible tab. The external-store buy button and the update button go through AdsManager and
 * CmnCtrl, and they stay disabled until an app-version request succeeds.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopViewer
{
  private static ShopViewer instance;
  private Transform freeContent;
  private Transform itemContent;
  private Transform coordContent;
  private Transform specialContent;
  private Transform panel;
  private Transform message;
  private Button buyBtn;
  private Button updateBtn;
  /// <summary>
  /// The tab currently shown; UpdateContent redraws only this tab's rows.
  /// </summary>
  private ShopItem.Types panelType;

  private ShopViewer()
  {
    Transform canvas = GameObject.Find("Canvas").transform;
    this.panel = canvas.Find("Menu/ShopPanel");
    this.message = this.panel.Find("Message/Text");
    Transform listContent = this.panel.Find("ItemList/Viewport/Content");
    this.itemContent = listContent.Find("ItemContent");
    this.freeContent = listContent.Find("FreeContent");
    this.coordContent = listContent.Find("CoordContent");
    this.specialContent = listContent.Find("SpecialContent");
    // The lambda reads buyBtn when clicked, and by then the assignment further down has already
    // run.
    this.specialContent.Find("AdsDelItem/Button").GetComponent<Button>().onClick.AddListener(() => this.ShowItemStoreButton(this.buyBtn.transform));
    Transform buttonContent = this.panel.Find("ButtonList/Viewport/Content");
    buttonContent.Find("FreeButton").GetComponent<Button>().onClick.AddListener(() => this.SwitchContent(ShopItem.Types.Free));
    buttonContent.Find("ItemButton").GetComponent<Button>().onClick.AddListener(() => this.SwitchContent(ShopItem.Types.Item));
    buttonContent.Find("SpecialButton").GetComponent<Button>().onClick.AddListener(() => this.SwitchContent(ShopItem.Types.Special));
    buttonContent.Find("CoordButton").GetComponent<Button>().onClick.AddListener(() => this.SwitchContent(ShopItem.Types.Coord));
    this.buyBtn = buttonContent.Find("BuyButton").GetComponent<Button>();
    this.updateBtn = buttonContent.Find("UpdateButton").GetComponent<Button>();
    this.buyBtn.onClick.AddListener(() => this.ShowItemStoreButton(this.buyBtn.transform));
    // Update sends the version request again, and its answer re-enables the buttons and collects
    // store purchases.
    this.updateBtn.onClick.AddListener(() =>
    {
      AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
      EffectCtrl.Ins.Shake(this.updateBtn.transform);
      CmnCtrl.GetAppVersion(this.ConfirmNetWorkAfterProcess);
    });
    GameObject itemPrefab = Resources.Load<GameObject>("Prefabs/ShItem");
    foreach (ShopItem shopItem in ShopManager.Ins.ItemList)
    {
      // Copied into a local so each click handler keeps its own row's id.
      int id = shopItem.Id;
      Transform row = InvokeCtrl.Ins.Inst(itemPrefab);
      row.GetComponent<ButtonData>().Id = id;
      row.Find("Icon/Image").GetComponent<Image>().sprite = shopItem.Image;
      row.Find("Name").GetComponent<Text>().text = shopItem.Name;
      row.Find("Description").GetComponent<Text>().text = shopItem.Description;
      Transform button = row.Find("Button");
      // This is the initial price; UpdateContent rewrites it after each purchase.
      button.Find("NeedCount").GetComponent<Text>().text = shopItem.NeedCnt.ToString();
      button.GetComponent<Button>().onClick.AddListener(() =>
      {
        AudioCtrl.Ins.Play(AudioCtrl.Sound.ShopBuyButton);
        // Buy returns without effect when CanBuy fails, and the refresh then redraws prices and
        // sold-out marks either way.
        ShopManager.Ins.Buy(id);
        this.UpdateContent();
      });
      // A row whose Type is not handled goes under a new empty object instead of a tab.
      Transform fallback = new GameObject().transform;
      Transform content;
      switch (shopItem.Type)
      {
        case ShopItem.Types.Free:
          content = this.freeContent;
          break;
        case ShopItem.Types.Item:
          content = this.itemContent;
          break;
        case ShopItem.Types.Special:
          content = this.specialContent;
          break;
        case ShopItem.Types.Coord:
          content = this.coordContent;
          break;
        default:
          Debug.Log("未実装");
          content = fallback;
          break;
      }
      row.SetParent(content, false);
    }
    GameObject item2Prefab = Resources.Load<GameObject>("Prefabs/ShItem2");
    foreach (ShopItem2 shopItem2 in ShopManager.Ins.Item2List)
    {
      int id = shopItem2.Id;
      Transform row = InvokeCtrl.Ins.Inst(item2Prefab);
      Text txt = row.Find("Using/Text").GetComponent<Text>();
      row.GetComponent<ButtonData>().Id = id;
      row.Find("Icon/Image").GetComponent<Image>().sprite = shopItem2.Image;
      row.Find("Name").GetComponent<Text>().text = shopItem2.Name;
      row.Find("Description").GetComponent<Text>().text = shopItem2.Description;
      Transform btn = row.Find("Button");
      btn.GetComponent<Button>().onClick.AddListener(() =>
      {
        AudioCtrl.Ins.Play(AudioCtrl.Sound.ShopBuyButton);
        EffectCtrl.Ins.Shake(btn);
        ShopManager.Ins.ShowAds(id);
        this.UpdateUsingText(id, txt);
      });
      // Restores the countdown for cooldowns that are still running from saved data.
      if (shopItem2.IsUsing)
        this.UpdateUsingText(id, txt);
      row.SetParent(this.freeContent, false);
    }
    // Opens on the Item tab, which also runs the first UpdateContent.
    this.SwitchContent(ShopItem.Types.Item);
  }

  public static ShopViewer Ins
  {
    get
    {
      if (ShopViewer.instance == null)
        ShopViewer.instance = new ShopViewer();
      return ShopViewer.instance;
    }
  }

  public void DestroyIns()
  {
    ShopViewer.instance = null;
  }

  /// <summary>
  /// The buttons start disabled; ConfirmNetWorkAfterProcess enables them only when the version
  /// request returns Success and AdsManager.SucceedAppCInit is true.
  /// </summary>
  public void Init()
  {
    this.SwitchBtn(false);
    CmnCtrl.GetAppVersion(this.ConfirmNetWorkAfterProcess);
  }

  public void UpdatePanel()
  {
  }

  /// <summary>
  /// Hides all four containers, then shows the chosen one and redraws it.
  /// </summary>
  private void SwitchContent(ShopItem.Types type)
  {
    this.panelType = type;
    AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
    ViewCtrl.SetActive(this.freeContent, false);
    ViewCtrl.SetActive(this.itemContent, false);
    ViewCtrl.SetActive(this.specialContent, false);
    ViewCtrl.SetActive(this.coordContent, false);
    if (type == ShopItem.Types.Free)
      ViewCtrl.SetActive(this.freeContent, true);
    else if (type == ShopItem.Types.Item)
      ViewCtrl.SetActive(this.itemContent, true);
    else if (type == ShopItem.Types.Special)
      ViewCtrl.SetActive(this.specialContent, true);
    else if (type == ShopItem.Types.Coord)
      ViewCtrl.SetActive(this.coordContent, true);
    this.UpdateContent();
  }

  private void ConfirmNetWorkAfterProcess(Communication.Status status, string respData)
  {
    // On failure the buttons stay off and the message is shown. On success, store purchases are
    // collected first so that the redraw uses the new diamond balance.
    bool enable = status == Communication.Status.Success && AdsManager.Ins.SucceedAppCInit;
    this.SwitchBtn(enable);
    ViewCtrl.SetActive(this.message, !enable);
    if (enable)
      this.UpdateItemStoreItem();
    this.UpdateContent();
  }

  private void SwitchBtn(bool b)
  {
    this.buyBtn.interactable = b;
    this.updateBtn.interactable = b;
  }

  private void UpdateContent()
  {
    // Free is the fallback when panelType is none of the other three.
    Transform content = this.freeContent;
    if (this.panelType == ShopItem.Types.Item)
      content = this.itemContent;
    else if (this.panelType == ShopItem.Types.Special)
      content = this.specialContent;
    else if (this.panelType == ShopItem.Types.Coord)
      content = this.coordContent;
    // The Free container holds ShopItem2 rows, so rows are resolved through GetItem2. The
    // description is rebuilt because the gold reward depends on the current stage.
    if (this.panelType == ShopItem.Types.Free)
    {
      foreach (Transform row in content)
      {
        int id = row.GetComponent<ButtonData>().Id;
        ShopItem2 shopItem2 = ShopManager.Ins.GetItem2(id);
        row.Find("Description").GetComponent<Text>().text = shopItem2.Description;
        row.Find("Button").GetComponent<Button>().interactable = ShopManager.Ins.CanShowAds(id);
        ViewCtrl.SetActive(row.Find("Using"), shopItem2.IsUsing);
      }
    }
    else
    {
      foreach (Transform row in content)
      {
        // AdsDelItem is a row in the Special container with no catalogue entry; it only toggles
        // Published once ads have been removed.
        if (row.name == "AdsDelItem")
        {
          ViewCtrl.SetActive(row.Find("Published"), (bool) Cdm.Ins.IsDelAds);
        }
        else
        {
          int id = row.GetComponent<ButtonData>().Id;
          ShopItem shopItem = ShopManager.Ins.GetItem(id);
          row.Find("Name").GetComponent<Text>().text = shopItem.Name;
          row.Find("Description").GetComponent<Text>().text = shopItem.Description;
          // Both the button state and NeedCount come from the current Count, so they change after
          // every purchase.
          row.Find("Button").GetComponent<Button>().interactable = ShopManager.Ins.CanBuy(id);
          row.Find("Button/NeedCount").GetComponent<Text>().text = shopItem.NeedCnt.ToString();
          ViewCtrl.SetActive(row.Find("Published"), shopItem.IsPublished);
        }
      }
    }
  }

  /// <summary>
  /// Shows the Using label, then passes InvokeCtrl.Do a callback and 1f. The callback writes the
  /// remaining time, hides the label when the cooldown ends, and returns IsUsing.
  /// </summary>
  private void UpdateUsingText(int id, Text txt)
  {
    ShopItem2 shopItem2 = ShopManager.Ins.GetItem2(id);
    ViewCtrl.SetActive(txt.transform.parent, true);
    InvokeCtrl.Ins.Do(() =>
    {
      txt.text = NumCvt.Time2String(shopItem2.RemainingTime);
      if (!shopItem2.IsUsing)
        ViewCtrl.SetActive(txt.transform.parent, false);
      return shopItem2.IsUsing;
    }, 1f);
  }

  private void ShowItemStoreButton(Transform btn)
  {
    AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
    EffectCtrl.Ins.Shake(btn);
    AdsManager.Ins.ShowItemStore();
    // Store purchases are collected when the player confirms this OK window after visiting the
    // store.
    MessageWindow.Ins.ShowOkWindow(Loc.Ins.Get(LocKey.MW_T_CONFIRM), Loc.Ins.Get(LocKey.MW_M_SHOP_BUY_CLOSE), () => this.UpdateItemStoreItem());
  }

  /// <summary>
  /// Moves the store's diamond balance into Cdm by adding the amount and then subtracting the same
  /// amount in AdsManager, so it is not credited again. IsDelAds is set when GetDelAds returns 1
  /// and is never cleared here.
  /// </summary>
  private void UpdateItemStoreItem()
  {
    int diamond = AdsManager.Ins.GetDiamond();
    Cdm.Ins.Diamond += diamond;
    AdsManager.Ins.AddDiamond(-diamond);
    if (AdsManager.Ins.GetDelAds() != 1)
      return;
    Cdm.Ins.IsDelAds = true;
  }
}

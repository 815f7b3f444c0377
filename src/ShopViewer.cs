using System;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the shop panel from the catalogue once, then refreshes labels and button states when tabs
/// change or purchases are made.
/// </summary>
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
  private ShopItem.Types panelType;

  private ShopViewer()
  {
    Transform transform = GameObject.Find("Canvas").transform;
    this.panel = transform.Find("Menu/ShopPanel");
    this.message = this.panel.Find("Message/Text");
    Transform content1 = this.panel.Find("ItemList/Viewport/Content");
    this.itemContent = content1.Find("ItemContent");
    this.freeContent = content1.Find("FreeContent");
    this.coordContent = content1.Find("CoordContent");
    this.specialContent = content1.Find("SpecialContent");
    ((UnityEvent) this.specialContent.Find("AdsDelItem/Button").GetComponent<Button>().onClick).AddListener((UnityAction) (() => this.ShowItemStoreButton(this.buyBtn.transform)));
    Transform content2 = this.panel.Find("ButtonList/Viewport/Content");
    ((UnityEvent) content2.Find("FreeButton").GetComponent<Button>().onClick).AddListener((UnityAction) (() => this.SwitchContent(ShopItem.Types.Free)));
    ((UnityEvent) content2.Find("ItemButton").GetComponent<Button>().onClick).AddListener((UnityAction) (() => this.SwitchContent(ShopItem.Types.Item)));
    ((UnityEvent) content2.Find("SpecialButton").GetComponent<Button>().onClick).AddListener((UnityAction) (() => this.SwitchContent(ShopItem.Types.Special)));
    ((UnityEvent) content2.Find("CoordButton").GetComponent<Button>().onClick).AddListener((UnityAction) (() => this.SwitchContent(ShopItem.Types.Coord)));
    this.buyBtn = content2.Find("BuyButton").GetComponent<Button>();
    this.updateBtn = content2.Find("UpdateButton").GetComponent<Button>();
    ((UnityEvent) this.buyBtn.onClick).AddListener((UnityAction) (() => this.ShowItemStoreButton(this.buyBtn.transform)));
    ((UnityEvent) this.updateBtn.onClick).AddListener((UnityAction) (() =>
    {
      AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
      EffectCtrl.Ins.Shake(this.updateBtn.transform);
      // Re-checks connectivity; store buttons are enabled only on success.
      CmnCtrl.GetAppVersion(new Action<Communication.Status, string>(this.ConfirmNetWorkAfterProcess));
    }));
    GameObject original1 = Resources.Load<GameObject>("Prefabs/ShItem");
    foreach (ShopItem byType in ShopManager.Ins.ItemList)
    {
      // Copied into a local so each listener captures its own id rather than the loop variable.
      int id = byType.Id;
      Transform parent1 = InvokeCtrl.Ins.Inst(original1).transform;
      parent1.GetComponent<ButtonData>().Id = id;
      parent1.Find("Icon/Image").GetComponent<Image>().sprite = byType.Image;
      parent1.Find("Name").GetComponent<Text>().text = byType.Name;
      parent1.Find("Description").GetComponent<Text>().text = byType.Description;
      Transform parent2 = parent1.Find("Button");
      parent2.Find("NeedCount").GetComponent<Text>().text = byType.NeedCnt.ToString();
      ((UnityEvent) parent2.GetComponent<Button>().onClick).AddListener((UnityAction) (() =>
      {
        AudioCtrl.Ins.Play(AudioCtrl.Sound.ShopBuyButton);
        ShopManager.Ins.Buy(id);
        this.UpdateContent();
      }));
      // Fallback parent for an unhandled type; it still creates an empty GameObject on every
      // iteration.
      Transform fallback = new GameObject().transform;
      Transform freeContent;
      switch (byType.Type)
      {
        case ShopItem.Types.Free:
          freeContent = this.freeContent;
          break;
        case ShopItem.Types.Item:
          freeContent = this.itemContent;
          break;
        case ShopItem.Types.Special:
          freeContent = this.specialContent;
          break;
        case ShopItem.Types.Coord:
          freeContent = this.coordContent;
          break;
        default:
          Debug.Log((object) "未実装");
          freeContent = fallback;
          break;
      }
      // false keeps the prefab's local layout instead of preserving world position.
      parent1.SetParent(freeContent, false);
    }
    GameObject original2 = Resources.Load<GameObject>("Prefabs/ShItem2");
    foreach (ShopItem2 shopItem2 in ShopManager.Ins.Item2List)
    {
      int id = shopItem2.Id;
      Transform parent = InvokeCtrl.Ins.Inst(original2).transform;
      Text txt = parent.Find("Using/Text").GetComponent<Text>();
      parent.GetComponent<ButtonData>().Id = id;
      parent.Find("Icon/Image").GetComponent<Image>().sprite = shopItem2.Image;
      parent.Find("Name").GetComponent<Text>().text = shopItem2.Name;
      parent.Find("Description").GetComponent<Text>().text = shopItem2.Description;
      Transform btn = parent.Find("Button");
      ((UnityEvent) btn.GetComponent<Button>().onClick).AddListener((UnityAction) (() =>
      {
        AudioCtrl.Ins.Play(AudioCtrl.Sound.ShopBuyButton);
        EffectCtrl.Ins.Shake(btn);
        ShopManager.Ins.ShowAds(id);
        this.UpdateUsingText(id, txt);
      }));
      // Restarts the countdown for cooldowns that were loaded from save.
      if (shopItem2.IsUsing)
        this.UpdateUsingText(id, txt);
      // Ad bonuses all go in the Free tab, next to any Free-type ShopItems, so UpdateContent for
      // Free looks up ids with GetItem2 only.
      parent.SetParent(this.freeContent, false);
    }
    // Must come after all rows exist so UpdateContent fills them.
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
    ShopViewer.instance = (ShopViewer) null;
  }

  public void Init()
  {
    // Disables the store buttons until the version check called next confirms network access.
    this.SwitchBtn(false);
    CmnCtrl.GetAppVersion(new Action<Communication.Status, string>(this.ConfirmNetWorkAfterProcess));
  }

  public void UpdatePanel()
  {
  }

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
    // The store needs both a network response and successful initialisation of the ad/store SDK.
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
    Transform transform1 = this.freeContent;
    if (this.panelType == ShopItem.Types.Item)
      transform1 = this.itemContent;
    else if (this.panelType == ShopItem.Types.Special)
      transform1 = this.specialContent;
    else if (this.panelType == ShopItem.Types.Coord)
      transform1 = this.coordContent;
    if (this.panelType == ShopItem.Types.Free)
    {
      // Every child here must carry a ButtonData id matching an ad bonus, otherwise GetItem2
      // returns null.
      foreach (Transform transform2 in transform1)
      {
        int id = transform2.GetComponent<ButtonData>().Id;
        ShopItem2 shopItem2 = ShopManager.Ins.GetItem2(id);
        transform2.Find("Description").GetComponent<Text>().text = shopItem2.Description;
        transform2.Find("Button").GetComponent<Button>().interactable = ShopManager.Ins.CanShowAds(id);
        ViewCtrl.SetActive(transform2.Find("Using"), shopItem2.IsUsing);
      }
    }
    else
    {
      foreach (Transform transform3 in transform1)
      {
        if (((UnityEngine.Object) transform3).name == "AdsDelItem")
        {
          ViewCtrl.SetActive(transform3.Find("Published"), (bool) Cdm.Ins.IsDelAds);
        }
        else
        {
          int id = transform3.GetComponent<ButtonData>().Id;
          ShopItem shopItem = ShopManager.Ins.GetItem(id);
          transform3.Find("Name").GetComponent<Text>().text = shopItem.Name;
          transform3.Find("Description").GetComponent<Text>().text = shopItem.Description;
          transform3.Find("Button").GetComponent<Button>().interactable = ShopManager.Ins.CanBuy(id);
          transform3.Find("Button/NeedCount").GetComponent<Text>().text = shopItem.NeedCnt.ToString();
          ViewCtrl.SetActive(transform3.Find("Published"), shopItem.IsPublished);
        }
      }
    }
  }

  private void UpdateUsingText(int id, Text txt)
  {
    ShopItem2 sh = ShopManager.Ins.GetItem2(id);
    ViewCtrl.SetActive(txt.transform.parent, true);
    // Polls once a second; the callback stops repeating by returning false when the cooldown ends.
    InvokeCtrl.Ins.Do((Func<bool>) (() =>
    {
      txt.text = NumCvt.Time2String(sh.RemainingTime);
      if (!sh.IsUsing)
        ViewCtrl.SetActive(txt.transform.parent, false);
      return sh.IsUsing;
    }), 1f);
  }

  private void ShowItemStoreButton(Transform btn)
  {
    AudioCtrl.Ins.Play(AudioCtrl.Sound.Button);
    EffectCtrl.Ins.Shake(btn);
    AdsManager.Ins.ShowItemStore();
    // Store purchases are pulled in when the player dismisses this confirmation window.
    MessageWindow.Ins.ShowOkWindow(Loc.Ins.Get(LocKey.MW_T_CONFIRM), Loc.Ins.Get(LocKey.MW_M_SHOP_BUY_CLOSE), (Action) (() => this.UpdateItemStoreItem()));
  }

  private void UpdateItemStoreItem()
  {
    // Moves the pending store diamonds into the player's balance and then zeroes them at the
    // source, so each purchase is credited once.
    int diamond = AdsManager.Ins.GetDiamond();
    Cdm ins = Cdm.Ins;
    ins.Diamond = (ObscuredLong) ((long) ins.Diamond + (long) diamond);
    AdsManager.Ins.AddDiamond(-diamond);
    // Ad removal is only ever switched on here, never off.
    if (AdsManager.Ins.GetDelAds() != 1)
      return;
    Cdm.Ins.IsDelAds = (ObscuredBool) true;
  }
}

using CodeStage.AntiCheat.ObscuredTypes;
using System;
using System.Linq;

/// <summary>
/// Loads and saves purchase counts and ad cooldowns, and applies purchases to the player's
/// diamonds.
/// </summary>
public class ShopManager
{
  private const string SAVE_SM_SHOPDATA = "SAVE_SM_SHOPDATA";
  private const string SAVE_SM_SHOPDATA2 = "SAVE_SM_SHOPDATA2";
  private static ShopManager instance;
  /// <summary>
  /// Record shape "id,count;"; every record ends with ';' so splitting leaves one trailing empty
  /// entry.
  /// </summary>
  private string saveFormat = "{0}" + (object) ',' + "{1}" + (object) ';';
  /// <summary>
  /// Record shape "id,count,binaryTime;".
  /// </summary>
  private string saveFormat2 = "{0}" + (object) ',' + "{1}" + (object) ',' + "{2}" + (object) ';';
  private const char SD1 = ',';
  private const char SD2 = ';';

  private ShopManager()
  {
    // Shares the list objects with ShopDefine, so the counts loaded below live on those same
    // ShopItem instances.
    this.ItemList = ShopDefine.Ins.ShopItems;
    this.Item2List = ShopDefine.Ins.ShopItems2;
    string @string = SaveDataCtrl.GetString("SAVE_SM_SHOPDATA", string.Empty);
    if (@string != string.Empty)
    {
      string[] strArray = @string.Split(';');
      // Stops at Length - 1 to skip the empty piece after the final ';'.
      for (int index = 0; index < strArray.Length - 1; ++index)
      {
        string[] split = strArray[index].Split(',');
        ShopItem shopItem = this.GetItem(int.Parse(split[0]));
        // Saved ids missing from the catalogue are ignored.
        if (shopItem != null)
          shopItem.SetData(split[1]);
      }
    }
    string str = SaveDataCtrl.GetString("SAVE_SM_SHOPDATA2", string.Empty);
    if (!(str != string.Empty))
      return;
    string[] strArray1 = str.Split(';');
    for (int index = 0; index < strArray1.Length - 1; ++index)
    {
      string[] split = strArray1[index].Split(',');
      ShopItem2 shopItem2 = this.GetItem2(int.Parse(split[0]));
      if (shopItem2 != null)
        shopItem2.SetData(split[1], split[2]);
    }
  }

  public static ShopManager Ins
  {
    get
    {
      if (ShopManager.instance == null)
        ShopManager.instance = new ShopManager();
      return ShopManager.instance;
    }
  }

  public void DestroyIns()
  {
    ShopManager.instance = (ShopManager) null;
  }

  public System.Collections.Generic.List<ShopItem> ItemList { get; private set; }

  public System.Collections.Generic.List<ShopItem2> Item2List { get; private set; }

  public ShopItem GetItem(int id) => this.ItemList.FirstOrDefault<ShopItem>((Func<ShopItem, bool>) (item => item.Id == id));

  public ShopItem2 GetItem2(int id) => this.Item2List.FirstOrDefault<ShopItem2>((Func<ShopItem2, bool>) (item => item.Id == id));

  public bool CanBuy(int id)
  {
    ShopItem shopItem = this.GetItem(id);
    // NeedCnt is read before the purchase, so this checks the price of the next unit.
    return (long) shopItem.NeedCnt <= (long) Cdm.Ins.Diamond && !shopItem.IsPublished;
  }

  /// <summary>
  /// Does nothing when the player cannot afford the item or it has reached its limit.
  /// </summary>
  public void Buy(int id)
  {
    if (!this.CanBuy(id))
      return;
    ShopItem shopItem = this.GetItem(id);
    // Only consumable items take effect here; upgrades and outfits act through their count, which
    // UpdateStatus reads below.
    switch (id)
    {
      case 100:
      case 101:
      case 102:
        Cdm ins1 = Cdm.Ins;
        ins1.RemovalStone = (ObscuredLong) ((long) ins1.RemovalStone + (long) shopItem.BaseVal);
        break;
      case 103:
        GetWindow.Show(PetManager.Ins.Create(PetManager.CreateTypes.Nomal, true));
        break;
      case 104:
        GetWindow.Show(PetManager.Ins.Create(PetManager.CreateTypes.Rare, true));
        break;
    }
    Cdm ins2 = Cdm.Ins;
    // Must run before shopItem.Buy(), since NeedCnt grows as the count rises.
    ins2.Diamond = (ObscuredLong) ((long) ins2.Diamond - shopItem.NeedCnt);
    shopItem.Buy();
    CharaManager.Ins.Chara.UpdateStatus();
    string str = string.Empty;
    // Rewrites every entry each time, so the save string always mirrors the whole list.
    foreach (ShopItem shopItem1 in this.ItemList)
      str += string.Format(this.saveFormat, (object) shopItem1.Id.ToString(), (object) shopItem1.Count.ToString());
    SaveDataCtrl.SetString("SAVE_SM_SHOPDATA", str);
  }

  public bool CanShowAdsEither()
  {
    if (!AdsManager.Ins.CanPlayAdsMovie)
      return false;
    // True if either the diamond or the gold ad is off cooldown; max speed is not considered.
    return !this.GetItem2(0).IsUsing || !this.GetItem2(1).IsUsing;
  }

  /// <summary>
  /// The ad-removal flag bypasses both the ad availability check and the cooldown.
  /// </summary>
  public bool CanShowAds(int id) => AdsManager.Ins.CanPlayAdsMovie && !this.GetItem2(id).IsUsing || (bool) Cdm.Ins.IsDelAds;

  public void ShowAds(int id)
  {
    if (!this.CanShowAds(id))
      return;
    if (id == 0)
      AdsManager.Ins.PlayAdsMovie(AdsManager.MovieTypes.Diamond);
    else if (id == 1)
      AdsManager.Ins.PlayAdsMovie(AdsManager.MovieTypes.Gold);
    else if (id == 2)
      AdsManager.Ins.PlayAdsMovie(AdsManager.MovieTypes.MaxSpeed);
    // Cooldown and save happen right after PlayAdsMovie returns, whether or not the ad is
    // finished.
    this.GetItem2(id).ShowMovie();
    string str = string.Empty;
    foreach (ShopItem2 item2 in this.Item2List)
      str += string.Format(this.saveFormat2, (object) item2.Id.ToString(), (object) item2.Count.ToString(), (object) item2.UsingNextTime.ToBinary().ToString());
    SaveDataCtrl.SetString("SAVE_SM_SHOPDATA2", str);
  }
}

/*
 * A singleton that holds purchase state and ad-cooldown state for ShopDefine's catalogue. The
 * constructor takes ShopDefine's lists by reference and replays two saved strings onto those
 * objects: one made of "id,count;" records and one made of "id,count,binaryTime;" records. Buy and
 * ShowAds each check eligibility, apply the effect, update the item, and then rewrite the whole
 * matching save string.
 */
using System.Collections.Generic;
using System.Linq;

public class ShopManager
{
  private const string SAVE_SM_SHOPDATA = "SAVE_SM_SHOPDATA";
  private const string SAVE_SM_SHOPDATA2 = "SAVE_SM_SHOPDATA2";
  private static ShopManager instance;
  private string saveFormat = "{0}" + SD1 + "{1}" + SD2;
  private string saveFormat2 = "{0}" + SD1 + "{1}" + SD1 + "{2}" + SD2;
  private const char SD1 = ',';
  private const char SD2 = ';';

  private ShopManager()
  {
    this.ItemList = ShopDefine.Ins.ShopItems;
    this.Item2List = ShopDefine.Ins.ShopItems2;
    string saveData = SaveDataCtrl.GetString(SAVE_SM_SHOPDATA, string.Empty);
    if (saveData != string.Empty)
    {
      string[] records = saveData.Split(SD2);
      // Saved strings end with ';', so Split leaves an empty last element that the Length - 1
      // bound skips. For example, "200,2;201,0;" splits into three elements and two are read. Ids
      // that are not in the catalogue are ignored.
      for (int index = 0; index < records.Length - 1; ++index)
      {
        string[] split = records[index].Split(SD1);
        ShopItem shopItem = this.GetItem(int.Parse(split[0]));
        if (shopItem != null)
          shopItem.SetData(split[1]);
      }
    }
    string saveData2 = SaveDataCtrl.GetString(SAVE_SM_SHOPDATA2, string.Empty);
    if (saveData2 == string.Empty)
      return;
    string[] records2 = saveData2.Split(SD2);
    for (int index = 0; index < records2.Length - 1; ++index)
    {
      string[] split = records2[index].Split(SD1);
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
    ShopManager.instance = null;
  }

  public List<ShopItem> ItemList { get; private set; }

  public List<ShopItem2> Item2List { get; private set; }

  public ShopItem GetItem(int id) => this.ItemList.FirstOrDefault(item => item.Id == id);

  public ShopItem2 GetItem2(int id) => this.Item2List.FirstOrDefault(item => item.Id == id);

  public bool CanBuy(int id)
  {
    ShopItem shopItem = this.GetItem(id);
    return shopItem.NeedCnt <= (long) Cdm.Ins.Diamond && !shopItem.IsPublished;
  }

  public void Buy(int id)
  {
    if (!this.CanBuy(id))
      return;
    ShopItem shopItem = this.GetItem(id);
    // Special and coord ids have no case here; buying them shows up only as the Count change
    // below.
    switch (id)
    {
      case ShopDefine.ST_REMOVALSTONE_5:
      case ShopDefine.ST_REMOVALSTONE_45:
      case ShopDefine.ST_REMOVALSTONE_200:
        Cdm.Ins.RemovalStone += shopItem.BaseVal;
        break;
      case ShopDefine.ST_MONSTER_EGG:
        GetWindow.Show(PetManager.Ins.Create(PetManager.CreateTypes.Nomal, true));
        break;
      case ShopDefine.ST_GOLD_EGG:
        GetWindow.Show(PetManager.Ins.Create(PetManager.CreateTypes.Rare, true));
        break;
    }
    // The price is charged before Buy changes Count, because NeedCnt grows with Count; a first
    // gold-up therefore costs 100, not 200.
    Cdm.Ins.Diamond -= shopItem.NeedCnt;
    shopItem.Buy();
    CharaManager.Ins.Chara.UpdateStatus();
    string str = string.Empty;
    // Every entry is rewritten, for example as "200,1;201,0;...", not just the one that was
    // bought.
    foreach (ShopItem item in this.ItemList)
      str += string.Format(this.saveFormat, item.Id.ToString(), item.Count.ToString());
    SaveDataCtrl.SetString(SAVE_SM_SHOPDATA, str);
  }

  public bool CanShowAdsEither()
  {
    if (!AdsManager.Ins.CanPlayAdsMovie)
      return false;
    // Max-speed is not checked; this is true if either the diamond reward or the gold reward is
    // off cooldown.
    return !this.GetItem2(ShopDefine.TI_ADS_DIAMOND).IsUsing || !this.GetItem2(ShopDefine.TI_ADS_GOLD).IsUsing;
  }

  /// <summary>
  /// Evaluates as (ads playable and not on cooldown) or IsDelAds, so when IsDelAds is set this
  /// returns true even during a cooldown.
  /// </summary>
  public bool CanShowAds(int id) => AdsManager.Ins.CanPlayAdsMovie && !this.GetItem2(id).IsUsing || (bool) Cdm.Ins.IsDelAds;

  public void ShowAds(int id)
  {
    if (!this.CanShowAds(id))
      return;
    if (id == ShopDefine.TI_ADS_DIAMOND)
      AdsManager.Ins.PlayAdsMovie(AdsManager.MovieTypes.Diamond);
    else if (id == ShopDefine.TI_ADS_GOLD)
      AdsManager.Ins.PlayAdsMovie(AdsManager.MovieTypes.Gold);
    else if (id == ShopDefine.TI_ADS_MAX_SPEED)
      AdsManager.Ins.PlayAdsMovie(AdsManager.MovieTypes.MaxSpeed);
    // The cooldown starts right after the play request, and then all three entries are saved with
    // their binary end times.
    this.GetItem2(id).ShowMovie();
    string str = string.Empty;
    foreach (ShopItem2 item2 in this.Item2List)
      str += string.Format(this.saveFormat2, item2.Id.ToString(), item2.Count.ToString(), item2.UsingNextTime.ToBinary().ToString());
    SaveDataCtrl.SetString(SAVE_SM_SHOPDATA2, str);
  }
}

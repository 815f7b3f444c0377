/*
 * Builds the shop's fixed catalogue once, as a lazily created singleton. It holds integer ids for
 * every diamond-priced entry and ad-reward entry, a list of ShopItem entries bought with diamonds,
 * and a list of ShopItem2 entries tied to ad cooldowns. Names and descriptions come from Loc.Ins
 * when the constructor runs, so the text follows whatever language is loaded when Ins is first
 * read. ShopManager takes both lists by reference and applies saved counts to these same objects.
 * ShopItem and ShopItem2 compare their Id against these constants to choose how their descriptions
 * are formatted.
 */
using System.Collections.Generic;

public class ShopDefine
{
  /// <summary>
  /// Ids for the ad-reward ShopItem2 entries, which are looked up with ShopManager.GetItem2 rather
  /// than GetItem.
  /// </summary>
  public const int TI_ADS_DIAMOND = 0;

  public const int TI_ADS_GOLD = 1;

  public const int TI_ADS_MAX_SPEED = 2;

  /// <summary>
  /// Coord ids sit in the 300 range, and each coord can be bought once because its maxCnt below is
  /// 1.
  /// </summary>
  public const int ST_COORD1 = 301;

  public const int ST_COORD2 = 302;

  public const int ST_COORD3 = 303;

  public const int ST_COORD4 = 304;

  public const int ST_COORD5 = 305;

  /// <summary>
  /// Item-tab ids in the 100 range; ShopManager.Buy switches on these to hand out stones or pets
  /// directly.
  /// </summary>
  public const int ST_REMOVALSTONE_5 = 100;

  public const int ST_REMOVALSTONE_45 = 101;

  public const int ST_REMOVALSTONE_200 = 102;

  public const int ST_MONSTER_EGG = 103;

  public const int ST_GOLD_EGG = 104;

  /// <summary>
  /// Special ids in the 200 range; ShopItem.Description fills most of their descriptions with the
  /// item's accumulated Val.
  /// </summary>
  public const int SP_GOLD_UP = 200;

  public const int SP_REINCARNATION_UP = 201;

  public const int SP_BATTLE_FEATHER = 202;

  public const int SP_PROTECT_FEATHER = 203;

  public const int SP_PET_EXPAND = 204;

  public const int SP_AUTO_DISMANTLE = 205;

  public const int SP_SYNTHESIS_BOOK = 206;

  public const int SP_FUSION_BOOK = 207;

  private static ShopDefine instance;

  /// <summary>
  /// Each ShopItem takes, in order: id, tab type, name, description, base diamond price (needCnt),
  /// purchase cap (maxCnt, where 0 means a flat price and no cap), base value, and icon.
  /// </summary>
  private ShopDefine()
  {
    this.ShopItems = new List<ShopItem>();
    // Gold-up costs 100 × (Count + 1), so the first buy costs 100 and the third costs 300. It
    // sells out after 10 buys, and its description shows 30 × Count.
    this.ShopItems.Add(new ShopItem(SP_GOLD_UP, ShopItem.Types.Special, Loc.Ins.Get(LocKey.SI_SP_N_GOLDUP), Loc.Ins.Get(LocKey.SI_SP_D_GOLDUP), 100, 10, 30, ImgCtrl.IconTypes.GoldWing));
    this.ShopItems.Add(new ShopItem(SP_REINCARNATION_UP, ShopItem.Types.Special, Loc.Ins.Get(LocKey.SI_SP_N_REINCARNATION_UP), Loc.Ins.Get(LocKey.SI_SP_D_REINCARNATION_UP), 100, 5, 10, ImgCtrl.IconTypes.ReincarnationWing));
    this.ShopItems.Add(new ShopItem(SP_BATTLE_FEATHER, ShopItem.Types.Special, Loc.Ins.Get(LocKey.SI_SP_N_BATTLE_FEATHER), Loc.Ins.Get(LocKey.SI_SP_D_BATTLE_FEATHER), 10, 50, 20, ImgCtrl.IconTypes.BattleFeater));
    this.ShopItems.Add(new ShopItem(SP_PROTECT_FEATHER, ShopItem.Types.Special, Loc.Ins.Get(LocKey.SI_SP_N_PROTECT_FEATHER), Loc.Ins.Get(LocKey.SI_SP_D_PROTECT_FEATHER), 10, 50, 20, ImgCtrl.IconTypes.ProtectFeater));
    // Pet expand can be bought 2 times, for 500 and then 1000. Its id is not in the Description
    // check, so its text is shown unformatted.
    this.ShopItems.Add(new ShopItem(SP_PET_EXPAND, ShopItem.Types.Special, Loc.Ins.Get(LocKey.SI_SP_N_PET_EXPAND), Loc.Ins.Get(LocKey.SI_SP_D_PET_EXPAND), 500, 2, 1, ImgCtrl.IconTypes.PetFood));
    // A maxCnt of 1 makes this a single 500-diamond purchase.
    this.ShopItems.Add(new ShopItem(SP_AUTO_DISMANTLE, ShopItem.Types.Special, Loc.Ins.Get(LocKey.SI_SP_N_AUTO_DISMANTLE), Loc.Ins.Get(LocKey.SI_SP_D_AUTO_DISMANTLE), 500, 1, 0, ImgCtrl.IconTypes.AutoBag));
    this.ShopItems.Add(new ShopItem(SP_SYNTHESIS_BOOK, ShopItem.Types.Special, Loc.Ins.Get(LocKey.SI_SP_N_SYNTHESIS_BOOK), Loc.Ins.Get(LocKey.SI_SP_D_SYNTHESIS_BOOK), 100, 5, 4, ImgCtrl.IconTypes.BookSynthesis));
    this.ShopItems.Add(new ShopItem(SP_FUSION_BOOK, ShopItem.Types.Special, Loc.Ins.Get(LocKey.SI_SP_N_FUSION_BOOK), Loc.Ins.Get(LocKey.SI_SP_D_FUSION_BOOK), 100, 5, 2, ImgCtrl.IconTypes.BookFusion));
    // Each coord is a single 500-diamond purchase whose description shows the BaseVal given here
    // (100, 100, 5, 50, 15).
    this.ShopItems.Add(new ShopItem(ST_COORD1, ShopItem.Types.Coord, Loc.Ins.Get(LocKey.SI_ST_N_COORD1), Loc.Ins.Get(LocKey.SI_ST_D_COORD1), 500, 1, 100, ImgCtrl.IconTypes.Coord1));
    this.ShopItems.Add(new ShopItem(ST_COORD2, ShopItem.Types.Coord, Loc.Ins.Get(LocKey.SI_ST_N_COORD2), Loc.Ins.Get(LocKey.SI_ST_D_COORD2), 500, 1, 100, ImgCtrl.IconTypes.Coord2));
    this.ShopItems.Add(new ShopItem(ST_COORD3, ShopItem.Types.Coord, Loc.Ins.Get(LocKey.SI_ST_N_COORD3), Loc.Ins.Get(LocKey.SI_ST_D_COORD3), 500, 1, 5, ImgCtrl.IconTypes.Coord3));
    this.ShopItems.Add(new ShopItem(ST_COORD4, ShopItem.Types.Coord, Loc.Ins.Get(LocKey.SI_ST_N_COORD4), Loc.Ins.Get(LocKey.SI_ST_D_COORD4), 500, 1, 50, ImgCtrl.IconTypes.Coord4));
    this.ShopItems.Add(new ShopItem(ST_COORD5, ShopItem.Types.Coord, Loc.Ins.Get(LocKey.SI_ST_N_COORD5), Loc.Ins.Get(LocKey.SI_ST_D_COORD5), 500, 1, 15, ImgCtrl.IconTypes.Coord5));
    // Removal-stone packs use a maxCnt of 0, so their price stays flat and they never show as sold
    // out. BaseVal is the number of stones ShopManager.Buy adds, and the name template receives
    // the same count.
    this.ShopItems.Add(new ShopItem(ST_REMOVALSTONE_5, ShopItem.Types.Item, string.Format(Loc.Ins.Get(LocKey.SI_ST_N_REMOVALSTONE), 5), string.Empty, 50, 0, 5, ImgCtrl.IconTypes.RemovalStone));
    this.ShopItems.Add(new ShopItem(ST_REMOVALSTONE_45, ShopItem.Types.Item, string.Format(Loc.Ins.Get(LocKey.SI_ST_N_REMOVALSTONE), 45), string.Format(Loc.Ins.Get(LocKey.SI_ST_D_REMOVALSTONE), 50), 300, 0, 45, ImgCtrl.IconTypes.RemovalStone));
    this.ShopItems.Add(new ShopItem(ST_REMOVALSTONE_200, ShopItem.Types.Item, string.Format(Loc.Ins.Get(LocKey.SI_ST_N_REMOVALSTONE), 200), string.Format(Loc.Ins.Get(LocKey.SI_ST_D_REMOVALSTONE), 100), 1000, 0, 200, ImgCtrl.IconTypes.RemovalStone));
    // Eggs have flat prices of 250 and 500 and a BaseVal of 0; what they grant is the pet created
    // in ShopManager.Buy.
    this.ShopItems.Add(new ShopItem(ST_MONSTER_EGG, ShopItem.Types.Item, Loc.Ins.Get(LocKey.ITEM_EGG), Loc.Ins.Get(LocKey.SI_ST_D_EGG), 250, 0, 0, ImgCtrl.IconTypes.Egg));
    this.ShopItems.Add(new ShopItem(ST_GOLD_EGG, ShopItem.Types.Item, Loc.Ins.Get(LocKey.ITEM_GOLDEGG), Loc.Ins.Get(LocKey.SI_ST_D_GOLDEGG), 500, 0, 0, ImgCtrl.IconTypes.EggGold));
    this.ShopItems2 = new List<ShopItem2>();
    // Each ShopItem2 takes id, name, description, cooldown in seconds, and icon: 720 s is 12
    // minutes, 480 s is 8 minutes and 1200 s is 20 minutes.
    this.ShopItems2.Add(new ShopItem2(TI_ADS_DIAMOND, Loc.Ins.Get(LocKey.SI_TI_N_DIAMOND), Loc.Ins.Get(LocKey.SI_TI_D_DIAMOND), 720, ImgCtrl.IconTypes.Diamond));
    this.ShopItems2.Add(new ShopItem2(TI_ADS_GOLD, Loc.Ins.Get(LocKey.SI_TI_N_GOLD), Loc.Ins.Get(LocKey.SI_TI_D_GOLD), 480, ImgCtrl.IconTypes.GoldUp));
    this.ShopItems2.Add(new ShopItem2(TI_ADS_MAX_SPEED, Loc.Ins.Get(LocKey.SI_TI_N_MAX_SPEED), Loc.Ins.Get(LocKey.SI_TI_D_MAX_SPEED), 1200, ImgCtrl.IconTypes.PotionSpeed));
  }

  /// <summary>
  /// Builds the catalogue on first access and returns that same instance afterwards.
  /// </summary>
  public static ShopDefine Ins
  {
    get
    {
      if (ShopDefine.instance == null)
        ShopDefine.instance = new ShopDefine();
      return ShopDefine.instance;
    }
  }

  /// <summary>
  /// The next read of Ins builds new item objects, while ShopManager keeps any list references it
  /// has already taken.
  /// </summary>
  public void DestroyIns()
  {
    ShopDefine.instance = null;
  }

  /// <summary>
  /// Entries stay in the order they were added above, and ShopViewer creates its rows in this
  /// order.
  /// </summary>
  public List<ShopItem> ShopItems { get; private set; }

  public List<ShopItem2> ShopItems2 { get; private set; }
}

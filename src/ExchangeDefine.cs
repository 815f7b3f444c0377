/*
 * Builds the fixed catalogue of exchange-shop offers. Each id constant names one offer, and Get
 * turns them into ExchangeItem objects carrying price, price step, purchase cap, per-purchase gain
 * and base value. ExchangeManager calls Get when it is created and keeps the list, so the order
 * here is both the order rows appear in the shop tabs and the order entries are written to the
 * save string. The numeric id values are what the save data stores, so changing one detaches any
 * count already saved under the old value.
 */
using System.Collections.Generic;

public class ExchangeDefine
{
    /// <summary>
    /// Ids 1 to 8 are the offers paid with BraveStone under the Item tab. ExchangeManager.Exchange
    /// switches on these same constants to decide what a purchase grants.
    /// </summary>
    public const int WS2EMS1 = 1;
    public const int WS2EMS10 = 2;
    public const int WS2EMS100 = 3;
    public const int WS2BAG = 4;
    public const int WS2EGG = 5;
    public const int WS2RS1 = 6;
    public const int WS2RS5 = 7;
    public const int WS2RS20 = 8;
    /// <summary>
    /// Ids in the 30s are the offers paid with LoginCoin.
    /// </summary>
    public const int LC2EMS5 = 30;
    public const int LC2WS10 = 31;
    public const int LC2RS2 = 32;
    public const int LC2GCRARE = 34;
    public const int LC2EGG = 35;
    public const int LC2GOLDEGG = 36;
    public const int LC2DM4 = 37;
    public const int LC2DM8 = 38;
    public const int LC2DM12 = 39;
    /// <summary>
    /// Potion ids start at 301, with three offers per potion kind. The *_COOLTIME entries below use
    /// a step of -1, so their Val falls with each purchase.
    /// </summary>
    public const int PO_HEAL_VALUE = 301;
    public const int PO_HEAL_COOLTIME = 302;
    public const int PO_DMGUP_VALUE = 303;
    public const int PO_DMGUP_COOLTIME = 304;
    public const int PO_DMGUP_USINGTIME = 305;
    public const int PO_DMGCUT_VALUE = 306;
    public const int PO_DMGCUT_COOLTIME = 307;
    public const int PO_DMGCUT_USINGTIME = 308;
    public const int BO_HP_UP = 501;
    public const int BO_ATK_UP = 502;
    public const int BO_DEF_UP = 503;
    public const int BO_HIT_UP = 504;
    public const int BO_AGI_UP = 505;
    public const int BO_CC_UP = 506;
    public const int BO_CD_UP = 507;
    public const int BO_CR_UP = 508;
    public const int BO_AS_UP = 509;
    public const int BO_HEAL = 510;
    public const int BO_SPD_UP = 511;


    /// <summary>
    /// Every call creates new ExchangeItem objects and looks up the localized texts again, so
    /// counts set on a previously returned list are not carried over.
    /// </summary>
    public static List<ExchangeItem> Get()
    {
        var list = new List<ExchangeItem>();
        // The arguments after the two texts are needCount, needUpCount, maxCount, addVal and
        // baseVal. Here 2 stones buy 1 scroll at a flat price, and maxCount 0 means IsMax never
        // turns true.
        list.Add(new ExchangeItem(WS2EMS1, ExchangeItem.Types.Item, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_EQMS), Loc.Ins.Get(LocKey.EI_DESC), 2, 0, 0, 1, 0, ImgCtrl.IconTypes.EqMagicScroll));
        list.Add(new ExchangeItem(WS2EMS10, ExchangeItem.Types.Item, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_EQMS), Loc.Ins.Get(LocKey.EI_DESC), 20, 0, 0, 10, 0, ImgCtrl.IconTypes.EqMagicScroll));
        list.Add(new ExchangeItem(WS2EMS100, ExchangeItem.Types.Item, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_EQMS), Loc.Ins.Get(LocKey.EI_DESC), 200, 0, 0, 100, 0, ImgCtrl.IconTypes.EqMagicScroll));
        list.Add(new ExchangeItem(WS2RS1, ExchangeItem.Types.Item, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_RS), Loc.Ins.Get(LocKey.EI_DESC), 100, 0, 0, 1, 0, ImgCtrl.IconTypes.RemovalStone));
        list.Add(new ExchangeItem(WS2RS5, ExchangeItem.Types.Item, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_RS), Loc.Ins.Get(LocKey.EI_DESC), 500, 0, 0, 5, 0, ImgCtrl.IconTypes.RemovalStone));
        list.Add(new ExchangeItem(WS2RS20, ExchangeItem.Types.Item, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_RS), Loc.Ins.Get(LocKey.EI_DESC), 2000, 0, 0, 20, 0, ImgCtrl.IconTypes.RemovalStone));
        // The bag is the only Item-tab offer with a rising price and a cap. NeedCount is 10 + 10 ×
        // Count, so the fourth purchase (Count 3) costs 40, and IsMax turns true after 16
        // purchases. Its id has no case in ExchangeManager.Exchange, so buying it only pays and
        // updates its count there.
        list.Add(new ExchangeItem(WS2BAG, ExchangeItem.Types.Item, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_BAG), Loc.Ins.Get(LocKey.EI_DESC), 10, 10, 16, 5, 0, ImgCtrl.IconTypes.Bag));
        list.Add(new ExchangeItem(WS2EGG, ExchangeItem.Types.Item, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_EGG), Loc.Ins.Get(LocKey.EI_EGG), 500, 0, 0, 1, 0, ImgCtrl.IconTypes.Egg));
        list.Add(new ExchangeItem(LC2EMS5, ExchangeItem.Types.LoginCoin, ExchangeItem.NeedTypes.LoginCoin, Loc.Ins.Get(LocKey.ITEM_EQMS), Loc.Ins.Get(LocKey.EI_DESC), 1, 0, 0, 5, 0, ImgCtrl.IconTypes.EqMagicScroll));
        list.Add(new ExchangeItem(LC2RS2, ExchangeItem.Types.LoginCoin, ExchangeItem.NeedTypes.LoginCoin, Loc.Ins.Get(LocKey.ITEM_RS), Loc.Ins.Get(LocKey.EI_DESC), 5, 0, 0, 5, 0, ImgCtrl.IconTypes.RemovalStone));
        // 4, 8 and 12 coins give 60, 200 and 600 diamonds, so the larger offers give more per
        // coin.
        list.Add(new ExchangeItem(LC2DM4, ExchangeItem.Types.LoginCoin, ExchangeItem.NeedTypes.LoginCoin, Loc.Ins.Get(LocKey.ITEM_DM), Loc.Ins.Get(LocKey.EI_DESC), 4, 0, 0, 60, 0, ImgCtrl.IconTypes.Diamond));
        list.Add(new ExchangeItem(LC2DM8, ExchangeItem.Types.LoginCoin, ExchangeItem.NeedTypes.LoginCoin, Loc.Ins.Get(LocKey.ITEM_DM), Loc.Ins.Get(LocKey.EI_DESC), 8, 0, 0, 200, 0, ImgCtrl.IconTypes.Diamond));
        list.Add(new ExchangeItem(LC2DM12, ExchangeItem.Types.LoginCoin, ExchangeItem.NeedTypes.LoginCoin, Loc.Ins.Get(LocKey.ITEM_DM), Loc.Ins.Get(LocKey.EI_DESC), 12, 0, 0, 600, 0, ImgCtrl.IconTypes.Diamond));
        // AddVal is 0 for these three offers. Exchange handles their ids with a gacha draw or a
        // pet creation rather than by adding AddVal anywhere.
        list.Add(new ExchangeItem(LC2GCRARE, ExchangeItem.Types.LoginCoin, ExchangeItem.NeedTypes.LoginCoin, Loc.Ins.Get(LocKey.ITEM_GCRA), Loc.Ins.Get(LocKey.EI_GC), 5, 0, 0, 0, 0, ImgCtrl.IconTypes.GachaRare));
        list.Add(new ExchangeItem(LC2EGG, ExchangeItem.Types.LoginCoin, ExchangeItem.NeedTypes.LoginCoin, Loc.Ins.Get(LocKey.ITEM_EGG), Loc.Ins.Get(LocKey.EI_EGG), 6, 0, 0, 0, 0, ImgCtrl.IconTypes.Egg));
        list.Add(new ExchangeItem(LC2GOLDEGG, ExchangeItem.Types.LoginCoin, ExchangeItem.NeedTypes.LoginCoin, Loc.Ins.Get(LocKey.ITEM_GOLDEGG), Loc.Ins.Get(LocKey.EI_GOLDEGG), 13, 0, 0, 0, 0, ImgCtrl.IconTypes.EggGold));
        // Book names are literal labels, not localized keys. With needCount 5, needUpCount 1 and
        // addVal 20, the book's Val is 20 × Count, and its price rises by one stone per purchase
        // with no cap.
        list.Add(new ExchangeItem(BO_HP_UP, ExchangeItem.Types.Book, ExchangeItem.NeedTypes.BraveStone, "HP", Loc.Ins.Get(LocKey.EI_BO), 5, 1, 0, 20, 0, ImgCtrl.IconTypes.BookHp));
        list.Add(new ExchangeItem(BO_ATK_UP, ExchangeItem.Types.Book, ExchangeItem.NeedTypes.BraveStone, "ATK", Loc.Ins.Get(LocKey.EI_BO), 5, 1, 0, 20, 0, ImgCtrl.IconTypes.BookAtk));
        list.Add(new ExchangeItem(BO_DEF_UP, ExchangeItem.Types.Book, ExchangeItem.NeedTypes.BraveStone, "DEF", Loc.Ins.Get(LocKey.EI_BO), 5, 1, 0, 20, 0, ImgCtrl.IconTypes.BookDef));
        list.Add(new ExchangeItem(BO_HIT_UP, ExchangeItem.Types.Book, ExchangeItem.NeedTypes.BraveStone, "HIT", Loc.Ins.Get(LocKey.EI_BO), 5, 1, 0, 20, 0, ImgCtrl.IconTypes.BookHit));
        list.Add(new ExchangeItem(BO_AGI_UP, ExchangeItem.Types.Book, ExchangeItem.NeedTypes.BraveStone, "AVO", Loc.Ins.Get(LocKey.EI_BO), 5, 1, 0, 20, 0, ImgCtrl.IconTypes.BookAgi));
        list.Add(new ExchangeItem(BO_CC_UP, ExchangeItem.Types.Book, ExchangeItem.NeedTypes.BraveStone, "CC", Loc.Ins.Get(LocKey.EI_BO), 10, 2, 0, 5, 0, ImgCtrl.IconTypes.BookCc));
        list.Add(new ExchangeItem(BO_CD_UP, ExchangeItem.Types.Book, ExchangeItem.NeedTypes.BraveStone, "CD", Loc.Ins.Get(LocKey.EI_BO), 10, 2, 0, 5, 0, ImgCtrl.IconTypes.BookCd));
        list.Add(new ExchangeItem(BO_CR_UP, ExchangeItem.Types.Book, ExchangeItem.NeedTypes.BraveStone, "CR", Loc.Ins.Get(LocKey.EI_BO), 10, 2, 0, 5, 0, ImgCtrl.IconTypes.BookCr));
        // AS is capped at 60 purchases and its price is 200 + 80 × Count, so the last allowed
        // purchase (Count 59) costs 4920.
        list.Add(new ExchangeItem(BO_AS_UP, ExchangeItem.Types.Book, ExchangeItem.NeedTypes.BraveStone, "AS", Loc.Ins.Get(LocKey.EI_BOAS), 200, 80, 60, 1, 0, ImgCtrl.IconTypes.BookAs));
        list.Add(new ExchangeItem(BO_HEAL, ExchangeItem.Types.Book, ExchangeItem.NeedTypes.BraveStone, "かいふく", Loc.Ins.Get(LocKey.EI_BOHEAL), 20, 15, 100, 1, 0, ImgCtrl.IconTypes.BookHeal));
        // SPD is capped at 20 purchases, with prices of 1000, 1500, 2000 and so on, reaching 10500
        // at Count 19.
        list.Add(new ExchangeItem(BO_SPD_UP, ExchangeItem.Types.Book, ExchangeItem.NeedTypes.BraveStone, "SPD", Loc.Ins.Get(LocKey.EI_BOSPD), 1000, 500, 20, 1, 0, ImgCtrl.IconTypes.BookSpd));
        list.Add(new ExchangeItem(PO_HEAL_VALUE, ExchangeItem.Types.Potion, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_PO_HP), Loc.Ins.Get(LocKey.EI_PO_VAL), 10, 8, 30, 1, 50, ImgCtrl.IconTypes.PotionHeal));
        // The heal cooldown Val goes from 30 down to 10 over its 20 purchases, each costing 12
        // more stones than the last.
        list.Add(new ExchangeItem(PO_HEAL_COOLTIME, ExchangeItem.Types.Potion, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_PO_HP), Loc.Ins.Get(LocKey.EI_PO_COT), 10, 12, 20, -1, 30, ImgCtrl.IconTypes.PotionHeal));
        list.Add(new ExchangeItem(PO_DMGUP_VALUE, ExchangeItem.Types.Potion, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_PO_DMGUP), Loc.Ins.Get(LocKey.EI_PO_VAL), 10, 9, 60, 5, 200, ImgCtrl.IconTypes.PotionDamageUp));
        list.Add(new ExchangeItem(PO_DMGUP_COOLTIME, ExchangeItem.Types.Potion, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_PO_DMGUP), Loc.Ins.Get(LocKey.EI_PO_COT), 10, 13, 150, -1, 300, ImgCtrl.IconTypes.PotionDamageUp));
        // The duration starts at 30 and rises by 1 per purchase, up to 30 + 60 = 90.
        list.Add(new ExchangeItem(PO_DMGUP_USINGTIME, ExchangeItem.Types.Potion, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_PO_DMGUP), Loc.Ins.Get(LocKey.EI_PO_DUR), 10, 15, 60, 1, 30, ImgCtrl.IconTypes.PotionDamageUp));
        // Damage-cut value shares base 200 with damage-up value but has step 1 and a cap of 30,
        // ending at 230. Damage-up value ends at 200 + 5 × 60 = 500.
        list.Add(new ExchangeItem(PO_DMGCUT_VALUE, ExchangeItem.Types.Potion, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_PO_DMGCUT), Loc.Ins.Get(LocKey.EI_PO_VAL), 10, 9, 30, 1, 200, ImgCtrl.IconTypes.PotionDamageCut));
        list.Add(new ExchangeItem(PO_DMGCUT_COOLTIME, ExchangeItem.Types.Potion, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_PO_DMGCUT), Loc.Ins.Get(LocKey.EI_PO_COT), 10, 13, 150, -1, 300, ImgCtrl.IconTypes.PotionDamageCut));
        list.Add(new ExchangeItem(PO_DMGCUT_USINGTIME, ExchangeItem.Types.Potion, ExchangeItem.NeedTypes.BraveStone, Loc.Ins.Get(LocKey.ITEM_PO_DMGCUT), Loc.Ins.Get(LocKey.EI_PO_DUR), 10, 15, 60, 1, 30, ImgCtrl.IconTypes.PotionDamageCut));
        return list;
    }
}

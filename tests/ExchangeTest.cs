/*
 * Plays the exchange panel through clicks and through direct ExchangeManager.Exchange calls,
 * checking what each trade takes, what it gives and what stays in view. Every test starts in Main
 * through the Play base and compares a currency (brave stones, login coins or diamonds) before and
 * after. Prices are read back from a row's NeedCount label or from ExchangeManager.Ins.GetItem.
 * Row builds a trade row's path from the tab's content name and a clone index, so the tests depend
 * on the order the rows are laid out in. A refused click shows as a non-null result from
 * Game.Click, which the base's Click asserts against.
 */
using System.Linq;
using Xunit;

public class ExchangeTest : Play
{
    const string Panel = "Canvas/Menu/ExchangePanel/";
    const string Tabs = Panel + "ButtonList/Viewport/Content/";

    /// <summary>
    /// Clone indices count from 0 in layout order, and callers append a child such as
    /// "ExchangeButton" to the returned path.
    /// </summary>
    static string Row(string tab, int n)
    {
        return Panel + "ItemList/Viewport/Content/" + tab + "/ExItem(Clone)[" + n + "]/";
    }

    [Fact]
    public void TradesBraveStonesForItemsBooksAndAfterARebirthPotions()
    {
        StartMain();
        Cdm.Ins.BraveStone = 100;
        Click("Canvas/Menu/ButtonList/ExchangeButton");
        // The panel opens on the item tab, so the book rows exist but are hidden.
        Shown(Row("BookContent", 0) + "ExchangeButton", false);
        Click(Row("ItemContent", 0) + "ExchangeButton");          // a magic scroll for 2 stones
        Assert.Equal("1", Game.Text(Panel + "Data/EqMagicScroll"));
        // 100 − 2 = 98.
        Assert.Equal(98L, (long)Cdm.Ins.BraveStone);

        Click(Tabs + "BookButton");
        Shown(Row("ItemContent", 0) + "ExchangeButton", false);
        Click(Row("BookContent", 0) + "ExchangeButton");          // the HP book: 5 stones, the next one 6
        Assert.Equal("6", Game.Text(Row("BookContent", 0) + "ExchangeButton/NeedCount"));
        Assert.Contains("+20%", Game.Text(Row("BookContent", 0) + "Description"));
        // Both trades together: 100 − 2 − 5 = 93.
        Assert.Equal(93L, (long)Cdm.Ins.BraveStone);

        // The potion tab is hidden before any rebirth.
        Shown(Tabs + "PotionButton", false);
        Cdm.Ins.ReincarnationCnt = 1;
        // The panel is opened again after ReincarnationCnt is set, so the potion tab is checked on
        // a fresh open.
        Click("Canvas/Menu/ButtonList/ExchangeButton");
        Click(Tabs + "PotionButton");
        Click(Row("PotionContent", 0) + "ExchangeButton");        // heal potion 50% -> 51% for 10 stones
        Assert.Contains("51%", Game.Text(Row("PotionContent", 0) + "Description"));
        Assert.Equal("18", Game.Text(Row("PotionContent", 0) + "ExchangeButton/NeedCount"));
        // 93 − 10 = 83, and the next potion trade is priced 18.
        Assert.Equal(83L, (long)Cdm.Ins.BraveStone);
    }

    [Fact]
    public void PricesRiseWithEachTradeUntilTheCapAndAShortPurseBuysNothing()
    {
        StartMain();
        var em = ExchangeManager.Ins;
        // 10 × (1 + … + 16) = 1360 covers every bag trade, and the 199 left is one short of the
        // 200 scroll trade below.
        Cdm.Ins.BraveStone = 1360 + 199;                          // the bag costs 10, 20 ... 160 for its 16 trades
        // The 17th call is past the cap and must take nothing, or the balance would drop below
        // 199.
        for (int i = 0; i < 17; i++) { em.Exchange(ExchangeDefine.WS2BAG); }
        Assert.Equal(199L, (long)Cdm.Ins.BraveStone);
        // The bag's capacity reads 100 after the sixteen trades.
        Assert.Equal("3/100", EquipmentManager.Ins.GetBagSize());

        em.Exchange(ExchangeDefine.WS2EMS100);                    // costs 200
        // Because 199 < 200, the trade is refused whole: neither the stones nor the scroll count
        // change.
        Assert.Equal(199L, (long)Cdm.Ins.BraveStone);
        Assert.Equal(0L, (long)Cdm.Ins.EqMagicScroll);

        Click("Canvas/Menu/ButtonList/ExchangeButton");
        // The capped row shows MaxImage and its button takes no click; row 2 is refused for the
        // short purse, while row 1 has not reached its cap.
        Shown(Row("ItemContent", 6) + "MaxImage");
        Assert.NotNull(Game.Click(Row("ItemContent", 6) + "ExchangeButton"));
        Assert.NotNull(Game.Click(Row("ItemContent", 2) + "ExchangeButton"));
        Shown(Row("ItemContent", 1) + "MaxImage", false);
    }

    [Fact]
    public void LoginCoinTradesPayInCoinsAndTheRareDrawPaysWhenItsChestOpens()
    {
        StartMain();
        // The trades below spend 4 + 6 + 5 = 15 coins, down to exactly 0.
        LoginManager.Ins.LoginCoin = 15;
        Cdm.Ins.Diamond = 0;
        int pets = PetManager.Ins.PetList.Count, eqs = EquipmentManager.Ins.GetEqList().Count;
        Click("Canvas/Menu/ButtonList/ExchangeButton");
        Click(Tabs + "LoginCoinButton");
        Click(Row("LoginCoinContent", 2) + "ExchangeButton");     // 4 coins -> 60 diamonds
        Assert.Equal(60L, (long)Cdm.Ins.Diamond);
        // 15 − 4 = 11, shown in the panel's data area.
        Assert.Equal("11", Game.Text(Panel + "Data/LoginCoin"));

        Click(Row("LoginCoinContent", 6) + "ExchangeButton");     // 6 coins -> an egg hatches
        Assert.Equal(pets + 1, PetManager.Ins.PetList.Count);
        Assert.Equal(PetManager.Ins.PetList.Last().Name, Game.Text("Canvas/GetWindow(Clone)/Background/Name"));
        // 11 − 6 = 5.
        Assert.Equal(5, (int)LoginManager.Ins.LoginCoin);

        Click(Row("LoginCoinContent", 5) + "ExchangeButton");     // the rare draw: 5 coins, paid at the chest
        // The draw only opens the chest; the 5 coins leave when its Image is clicked, and diamonds
        // stay at 60 because this draw is paid in coins.
        Assert.Equal(5, (int)LoginManager.Ins.LoginCoin);
        Click("Canvas/Gacha(Clone)/Image");
        Assert.Equal(0, (int)LoginManager.Ins.LoginCoin);
        Assert.Equal(eqs + 1, EquipmentManager.Ins.GetEqList().Count);
        Assert.Equal(60L, (long)Cdm.Ins.Diamond);
        Assert.Equal("0", Game.Text(Panel + "Data/LoginCoin"));
        // At 0 coins the first coin row refuses the click.
        Assert.NotNull(Game.Click(Row("LoginCoinContent", 0) + "ExchangeButton"));
    }

    [Fact]
    public void AnEggForAFullPetListTakesNothing()
    {
        StartMain();
        // Fills the pet list through Create until CanCreate turns false.
        while (PetManager.Ins.CanCreate()) { PetManager.Ins.Create(PetManager.CreateTypes.Nomal); }
        Cdm.Ins.BraveStone = 500;
        Click("Canvas/Menu/ButtonList/ExchangeButton");
        Click(Row("ItemContent", 7) + "ExchangeButton");
        // Row 7 is the egg trade; with no room it shows the pet-full message and charges nothing.
        Assert.Equal(Loc.Ins.Get(LocKey.MW_M_PET_FULL), Game.Text("Canvas/Window/MessageWindow/Background/Message"));
        Assert.Equal(500L, (long)Cdm.Ins.BraveStone);
        // The egg's saved record must still read "5,0" after the refused trade.
        Assert.Equal("5,0", ExchangeManager.Ins.GetItem(ExchangeDefine.WS2EGG).SaveData);
    }

    [Fact]
    public void TradeCountsAndPricesSurviveARestart()
    {
        StartMain();
        Cdm.Ins.BraveStone = 2000;
        ExchangeManager.Ins.Exchange(ExchangeDefine.BO_SPD_UP);
        ExchangeManager.Ins.Exchange(ExchangeDefine.BO_CC_UP);
        ExchangeManager.Ins.Exchange(ExchangeDefine.BO_CC_UP);
        ExchangeManager.Ins.Exchange(ExchangeDefine.WS2BAG);
        // StartMain runs Restart, which drops every singleton and reloads from the save folder, so
        // the values below come from saved data.
        StartMain();
        Assert.Equal(14, ExchangeManager.Ins.GetItem(ExchangeDefine.BO_CC_UP).NeedCount);
        Assert.Equal(10, ExchangeManager.Ins.GetItem(ExchangeDefine.BO_CC_UP).Val);
        // The bag was traded once at 10, so its next price is 20.
        Assert.Equal(20, ExchangeManager.Ins.GetItem(ExchangeDefine.WS2BAG).NeedCount);
        Assert.Equal(1500, ExchangeManager.Ins.GetItem(ExchangeDefine.BO_SPD_UP).NeedCount);
        // 2000 − 968 = 1032 were spent: 10 on the bag and 1022 on the speed trade and the two crit
        // trades.
        Assert.Equal(968L, (long)Cdm.Ins.BraveStone);
    }
}

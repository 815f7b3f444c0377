/*
 * Drives the Main scene's shop, data panel and settings window through Play's helpers. Each fact
 * starts Main and sets currency fields on Cdm.Ins directly. It then clicks UI paths built from the
 * path constants or calls ShopManager.Ins.Buy, and checks balances, prices and which objects are
 * visible. A non-null result from Game.Click marks a refused press, which is how disabled buttons
 * are asserted. Persistence is checked by calling StartMain again and reading the same values
 * back.
 */
using System.Threading;
using Xunit;

public class ShopTest : Play
{
    const string Panel = "Canvas/Menu/ShopPanel/";
    /// <summary>
    /// Content and Tabs are the scroll contents that hold the item rows and the tab buttons, and
    /// both end in '/', so callers append a child name.
    /// </summary>
    const string Content = Panel + "ItemList/Viewport/Content/";
    const string Tabs = Panel + "ButtonList/Viewport/Content/";
    const string Setting = "Canvas/Window/SettingWindow/Background/";
    const string Sound = Setting + "Scroll View/Viewport/Content/Sound/";
    /// <summary>
    /// Auto has no trailing slash because Shown checks it directly, so its child paths add their
    /// own '/'.
    /// </summary>
    const string Auto = Setting + "Scroll View/Viewport/Content/Auto";

    [Fact]
    public void BuysUpgradesAndOutfitsForDiamonds()
    {
        StartMain();
        Cdm.Ins.Diamond = 1000;
        Click("Canvas/Menu/ButtonList/ShopButton");
        Click(Tabs + "SpecialButton");
        // [0] picks the first cloned ShItem row under the special tab, so the check depends on the
        // rows' order.
        string wing = Content + "SpecialContent/ShItem(Clone)[0]/";
        Click(wing + "Button");                                    // the gold wing: 100, the next one 200
        // 1000 - 100 leaves 900, and the row's NeedCount then shows the next price, 200.
        Assert.Equal(900L, (long)Cdm.Ins.Diamond);
        Assert.Equal("200", Game.Text(wing + "Button/NeedCount"));
        Assert.Contains("+30%", Game.Text(wing + "Description"));

        Click(Tabs + "CoordButton");
        string coord = Content + "CoordContent/ShItem(Clone)[1]/";
        Click(coord + "Button");                                   // outfit 2: 500, once
        // 500 leaves 400, the Published mark appears, and the same button now refuses a second
        // press.
        Assert.Equal(400L, (long)Cdm.Ins.Diamond);
        Shown(coord + "Published");
        Assert.NotNull(Game.Click(coord + "Button"));
        Assert.True(ShopManager.Ins.GetItem(ShopDefine.ST_COORD2).IsPublished);
    }

    [Fact]
    public void LimitedItemsCostMoreEachTimeUntilTheLimitUnlimitedOnesKeepTheirPrice()
    {
        StartMain();
        var sm = ShopManager.Ins;
        Cdm.Ins.Diamond = 1600;
        // 1600 - 500 - 1000 leaves 100. The third Buy hits the limit and changes nothing, and
        // PetTeamCnt is expected to reach 3.
        for (int i = 0; i < 3; i++) { sm.Buy(ShopDefine.SP_PET_EXPAND); }   // 500, 1000, then the limit of two
        Assert.Equal(100L, (long)Cdm.Ins.Diamond);
        Assert.Equal(3, PetManager.Ins.PetTeamCnt);
        Assert.False(sm.CanBuy(ShopDefine.SP_PET_EXPAND));

        long stones = Cdm.Ins.RemovalStone;
        // With 100 left, two buys at 50 spend everything and add 5 stones each (+10). NeedCnt
        // stays 50 because this item's price does not rise.
        for (int i = 0; i < 3; i++) { sm.Buy(ShopDefine.ST_REMOVALSTONE_5); } // 50 each; the third is not affordable
        Assert.Equal(0L, (long)Cdm.Ins.Diamond);
        Assert.Equal(stones + 10, (long)Cdm.Ins.RemovalStone);
        Assert.Equal(50, sm.GetItem(ShopDefine.ST_REMOVALSTONE_5).NeedCnt);
    }

    [Fact]
    public void TheStoreAnswersUnpaidAndItsButtonsStayOffWithTheirMessage()
    {
        StartMain();
        Cdm.Ins.Diamond = 10;
        Click("Canvas/Menu/ButtonList/ShopButton");
        Assert.NotNull(Game.Click(Tabs + "BuyButton"));
        // Polls up to 600 rounds of 0.1 s of game time plus 20 ms of real sleep until the store
        // message appears.
        for (int i = 0; i < 600 && !Game.Find(Panel + "Message/Text").activeInHierarchy; i++) {
            Game.Run(0.1f);
            Thread.Sleep(20);                                      // the version check's answer comes in real time
        }
        Shown(Panel + "Message/Text");
        // Both the buy and update tabs stay refused after the message is shown.
        Assert.NotNull(Game.Click(Tabs + "BuyButton"));
        Assert.NotNull(Game.Click(Tabs + "UpdateButton"));

        Click(Tabs + "SpecialButton");
        Click(Content + "SpecialContent/AdsDelItem/Button");       // remove ads: the store opens, nothing is bought
        // Dismissing the message must leave the balance and IsDelAds untouched, with no Published
        // mark.
        Click("Canvas/Window/MessageWindow/Background/Ok/OkButton");
        Assert.Equal(10L, (long)Cdm.Ins.Diamond);
        Assert.False(Cdm.Ins.IsDelAds);
        Shown(Content + "SpecialContent/AdsDelItem/Published", false);
    }

    [Fact]
    public void PurchasesSurviveARestart()
    {
        StartMain();
        Cdm.Ins.Diamond = 1000;
        // Two gold-up buys cost 100 + 200 and the outfit costs 500, so 1000 leaves 200. After the
        // restart, the next price reads 300 and Val reads 60.
        ShopManager.Ins.Buy(ShopDefine.SP_GOLD_UP);
        ShopManager.Ins.Buy(ShopDefine.SP_GOLD_UP);
        ShopManager.Ins.Buy(ShopDefine.ST_COORD3);
        StartMain();
        Assert.Equal(300, ShopManager.Ins.GetItem(ShopDefine.SP_GOLD_UP).NeedCnt);
        Assert.Equal(60, ShopManager.Ins.GetItem(ShopDefine.SP_GOLD_UP).Val);
        Assert.True(ShopManager.Ins.GetItem(ShopDefine.ST_COORD3).IsPublished);
        Assert.Equal(200L, (long)Cdm.Ins.Diamond);
    }

    [Fact]
    public void DataPanelShowsTheFiguresAndOpensSettingsWithAutoDismantleOnceBought()
    {
        StartMain();
        Cdm.Ins.Gold = 123;
        Cdm.Ins.BraveStone = 45;
        Cdm.Ins.Diamond = 12345;
        // Running 0.3 s lets the data panel refresh from the fields just set.
        Game.Run(0.3f);
        Assert.Equal("123", Game.Text("Canvas/Menu/DataPanel/Gold"));
        Assert.Equal("45", Game.Text("Canvas/Menu/DataPanel/WorldStone"));
        // The panel prints large diamond counts in a shortened form instead of 12345.
        Assert.Equal("12.3a", Game.Text("Canvas/Menu/DataPanel/Diamond"));
        Assert.Equal("3/20", Game.Text("Canvas/Menu/DataPanel/Bag"));

        Click("Canvas/Menu/DataPanel/SubMenuButton");
        Shown("Canvas/Window/SettingWindow");
        Assert.Equal(TemporaryData.NowGameVersion, Game.Text(Setting + "GameVersion/Now"));
        // The auto-dismantle settings stay hidden until SP_AUTO_DISMANTLE is bought.
        Shown(Auto, false);
        Click(Setting + "CloseButton");

        ShopManager.Ins.Buy(ShopDefine.SP_AUTO_DISMANTLE);
        Click("Canvas/Menu/DataPanel/SubMenuButton");
        Shown(Auto);
        // Null from Toggle and Slide means the control took the input, which must then reach
        // Cdm.Ins and the Rate label.
        Assert.Null(Game.Toggle(Auto + "/RunToggle"));
        Assert.Null(Game.Slide(Auto + "/RateSld", 4));
        Assert.True(Cdm.Ins.AutoDismantleRun);
        Assert.Equal(4, (int)Cdm.Ins.AutoDismantleRate);
        Assert.Equal("4", Game.Text(Auto + "/Rate"));
    }

    [Fact]
    public void VolumeStepsStayBetweenZeroAndOneAndAreKept()
    {
        StartMain();
        Click("Canvas/Menu/DataPanel/SubMenuButton");
        // Seven steps each way are expected to reach both bounds. The texts show clamping at 1 and
        // 0, with no overshoot.
        for (int i = 0; i < 7; i++) {
            Click(Sound + "BgmUpButton");
            Click(Sound + "SeDownButton");
        }
        Assert.Equal("1", Game.Text(Sound + "BgmVolText"));
        Assert.Equal("0", Game.Text(Sound + "SeVolText"));
        Click(Sound + "BgmDownButton");
        // One step down from 1 reads 0.9, so each step is 0.1.
        Assert.Equal("0.9", Game.Text(Sound + "BgmVolText"));

        // After the restart, both volumes read back as they were left.
        StartMain();
        Click("Canvas/Menu/DataPanel/SubMenuButton");
        Assert.Equal("0.9", Game.Text(Sound + "BgmVolText"));
        Assert.Equal("0", Game.Text(Sound + "SeVolText"));
    }
}

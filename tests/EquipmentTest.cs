/*
 * Exercises the equipment panel and EquipmentManager: equipping, levelling, refining, option
 * polishing and removal, dismantling, synthesis, fusion and saving. Tests seed currencies in
 * Cdm.Ins, create items through the manager, then act either by tapping paths in the panel and its
 * windows or by calling the manager directly. Every tap waits 0.2 s so the panel has redrawn
 * before the next lookup. Checks read back currencies, option slots, the bag list and the worn
 * ids, which tie the equipment to the character. Costs are traced from these tests: refining takes
 * 50 brave stones per rate, polishing 2 cave stones per rate, and removal one more stone than the
 * rate.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The equipment panel, its windows and the rules they rest on. The start's pop-ups stay
/// open, so the battle is paused and no chest changes the bag or the stones while a test runs.</summary>
public class EquipmentTest : Play
{
    const string Panel = "Canvas/Menu/EquipmentPanel/";
    const string Kinds = Panel + "ButtonList/Viewport/Content/";
    const string Items = Panel + "ItemList/Viewport/Content/";
    const string Menu = Panel + "Menu/Viewport/Content/";
    const string Win = "Canvas/Window/";
    /// <summary>
    /// Path from a window's name to the rows of its scroll list.
    /// </summary>
    const string Rows = "/Background/Scroll View/Viewport/Content/";

    /// <summary>A press, then the 0.2 s the panel takes to refresh its buttons.</summary>
    static void Tap(string path) { Click(path); Game.Run(0.2f); }

    static EquipmentManager Eqs { get { return EquipmentManager.Ins; } }

    /// <summary>
    /// Makes an item with the third argument false, unlike the items marked gacha elsewhere, with
    /// the given number of options.
    /// </summary>
    static Equipment Create(int rate, EquipmentBase.Types type, int options = 0)
    {
        return Eqs.CreateEquipment(rate, type, false, options);
    }

    static void OpenTab()
    {
        Tap("Canvas/Menu/ButtonList/EquipmentButton");
        // A guide window may cover the tab on its first opening; it is dismissed so later taps
        // reach the panel.
        if (Game.Find(Win + "GuideWindow").activeSelf) { Tap(Win + "GuideWindow/Background/OkButton"); }
    }

    [Fact]
    public void EquipmentTabEquipsLevelsRefinesPolishesRemovesAndDismantles()
    {
        StartMain();
        Cdm.Ins.Gold = 1000; Cdm.Ins.EqMagicScroll = 10; Cdm.Ins.BraveStone = 100;
        Cdm.Ins.CaveStone = 10; Cdm.Ins.RemovalStone = 10;
        var sword = Create(2, EquipmentBase.Types.Weapon);
        var ring = Create(1, EquipmentBase.Types.Accessory);
        OpenTab();
        // Only the chosen kind's list shows, so the armor list is hidden until its button is
        // pressed.
        Shown(Items + "ArmorContent", false);

        Tap(Kinds + "WeaponButton");
        Tap(Items + "WeponContent/EqItem(Clone)");
        Assert.Equal(sword.Name, Game.Text(Panel + "Detail/Name"));
        Tap(Menu + "EquipButton");
        Assert.Equal((int)sword.Id, CharaManager.Ins.GetEquipmentIds()[0]);
        Shown(Items + "WeponContent/EqItem(Clone)/Icon/Equip");
        // The sword's row gains the worn mark and the row at index 0 does not show it.
        Shown(Items + "WeponContent/EqItem(Clone)[0]/Icon/Equip", false);

        var gold = (long)sword.LvUpGold;
        Assert.Equal(gold.ToString(), Game.Text(Menu + "LvUpButton/Gold"));
        Tap(Menu + "LvUpButton");
        Assert.Equal(1000 - gold, (long)Cdm.Ins.Gold);
        Assert.EndsWith("+1", Game.Text(Panel + "Detail/Name"));

        Tap(Menu + "RefineButton");
        // Refining a rate-2 item costs 2 × 50 brave stones and fills the first option.
        Assert.Equal(100 - 2 * 50, (long)Cdm.Ins.BraveStone);
        Assert.Equal(sword.Options[0].Description, Game.Text(Panel + "Detail/Op1"));
        Assert.NotEqual(0, sword.Options[0].BaseId);

        Tap(Menu + "MareiButton");
        // The polish button stays disabled until a row in the window is chosen.
        Assert.False(Game.Find(Win + "MareiWindow/Background/DoButton").GetComponent<UnityEngine.UI.Button>().interactable);
        Tap(Win + "MareiWindow" + Rows + "RemovalItem(Clone)");
        Tap(Win + "MareiWindow/Background/DoButton");
        // Polishing a rate-2 item costs 2 × 2 cave stones; the message ends with the new value.
        Assert.Equal(10 - 2 * 2, (long)Cdm.Ins.CaveStone);
        Assert.EndsWith(sword.Options[0].Val.ToString() + " にへんこうされました。", Game.Text(Win + "MessageWindow/Background/Message"));
        Tap(Win + "MessageWindow/Background/Ok/OkButton");

        Tap(Menu + "RemovalButton");
        Tap(Win + "RemovalWindow" + Rows + "RemovalItem(Clone)");
        // Removal takes 3 stones for this rate-2 item and empties the chosen option.
        Assert.Equal(10 - 3, (long)Cdm.Ins.RemovalStone);
        Assert.Equal(0, sword.Options[0].BaseId);
        Shown(Win + "RemovalWindow", false);

        Tap(Kinds + "AccesorryButton");
        Shown(Items + "WeponContent", false);
        Tap(Items + "AccesoryContent/EqItem(Clone)");
        Tap(Menu + "EquipButton");
        Shown(Win + "AcceEquipWindow");
        // The second row of the accessory window is the second accessory slot, entry 4 of the six
        // worn ids.
        Tap(Win + "AcceEquipWindow" + Rows + "AcItem(Clone)[1]");
        Assert.Equal(new[] { (int)sword.Id, 2, 3, 0, (int)ring.Id, 0 }, CharaManager.Ins.GetEquipmentIds());

        Tap(Items + "AccesoryContent/EqItem(Clone)/LockButton");
        // A locked item can't be dismantled; a second tap unlocks it again.
        Assert.False(Game.Find(Menu + "DismantleButton").GetComponent<UnityEngine.UI.Button>().interactable);
        Tap(Items + "AccesoryContent/EqItem(Clone)/LockButton");
        Tap(Menu + "DismantleButton");
        // A rate-1 ring dismantles into one brave stone, as the prompt says.
        Assert.StartsWith(ring.Name + "をぶんかいしますか？\nブレイブストーンを1こ", Game.Text(Win + "MessageWindow/Background/Message"));
        Tap(Win + "MessageWindow/Background/YesNo/YesButton");
        Assert.Null(Eqs.GetEq(ring.Id));
        Assert.Equal(1L, (long)Cdm.Ins.BraveStone);
        // Dismantling the worn ring also empties its slot, and its row leaves the list.
        Assert.Equal(0, CharaManager.Ins.GetEquipmentIds()[4]);
        Assert.Null(Game.Find(Items + "AccesoryContent/EqItem(Clone)"));
    }

    [Fact]
    public void LevelUpTakesTheShownGoldAndScrollsUntilLevel99()
    {
        StartMain();
        var sword = Eqs.GetEq(1);
        // The default sword at level 0 needs 106 gold and one scroll; each of the two tries before
        // is short of one of them and buys nothing.
        Assert.Equal(106L, (long)sword.LvUpGold);
        Assert.Equal(1L, (long)sword.LvUpEqMagicScroll);
        Cdm.Ins.Gold = 105; Cdm.Ins.EqMagicScroll = 1;
        Eqs.LvUp(1);
        Cdm.Ins.Gold = 106; Cdm.Ins.EqMagicScroll = 0;
        Eqs.LvUp(1);
        Assert.Equal(0, (int)sword.Lv);

        long atk = CharaManager.Ins.Chara.Atk, up = sword.NextUpVal;
        Cdm.Ins.EqMagicScroll = 1;
        Eqs.LvUp(1);
        Assert.Equal(1, (int)sword.Lv);
        Assert.Equal(0L, (long)Cdm.Ins.Gold + Cdm.Ins.EqMagicScroll);
        // The character's ATK rises by exactly the item's NextUpVal.
        Assert.Equal(atk + up, CharaManager.Ins.Chara.Atk);

        Cdm.Ins.Gold = 1000000000; Cdm.Ins.EqMagicScroll = 100000;
        for (int lv = 1; lv < 99; lv++) {
            // Each step must take exactly the costs the item reports before the call.
            long gold = Cdm.Ins.Gold - sword.LvUpGold, scrolls = Cdm.Ins.EqMagicScroll - sword.LvUpEqMagicScroll;
            Eqs.LvUp(1);
            Assert.Equal(gold, (long)Cdm.Ins.Gold);
            Assert.Equal(scrolls, (long)Cdm.Ins.EqMagicScroll);
        }
        Assert.Equal(99, (int)sword.Lv);
        // Level 99 is the cap: CanLvUp turns false and LvUp leaves level and gold alone.
        Assert.False(Eqs.CanLvUp(1));
        long left = Cdm.Ins.Gold;
        Eqs.LvUp(1);
        Assert.Equal(99, (int)sword.Lv);
        Assert.Equal(left, (long)Cdm.Ins.Gold);
        // AllLvUpEq counts the 99 level-ups bought in this test.
        Assert.Equal(99L, (long)Cdm.Ins.AllLvUpEq);

        OpenTab();
        Tap(Items + "WeponContent/EqItem(Clone)[0]");
        // At the cap the panel shows dashes for the cost, no next value and a disabled button.
        Assert.Equal("---", Game.Text(Menu + "LvUpButton/Gold"));
        Assert.Equal("", Game.Text(Panel + "Detail/Next"));
        Assert.False(Game.Find(Menu + "LvUpButton").GetComponent<UnityEngine.UI.Button>().interactable);
    }

    [Fact]
    public void RefineFillsTheFirstEmptySlotAndRemovalAndPolishNeedAnOptionAndTheirStones()
    {
        StartMain();
        var full = Create(3, EquipmentBase.Types.Shield, 3);
        var bare = Create(3, EquipmentBase.Types.Shield);
        Cdm.Ins.BraveStone = 149; Cdm.Ins.RemovalStone = 4; Cdm.Ins.CaveStone = 5;
        // 149 brave stones are one short of the 150 a rate-3 refine costs, removal finds no option
        // on the bare item, and 5 cave stones are one short of polishing; all three calls take
        // nothing.
        Eqs.Refine(bare.Id);
        Eqs.Removal(bare.Id, 0);
        Eqs.Marei(full.Id, 0, 9999);
        Assert.Equal(0, bare.Options[0].BaseId);
        Assert.NotEqual(9999, (int)full.Options[0].Val);
        Assert.Equal(new[] { 149L, 4, 5 }, new long[] { Cdm.Ins.BraveStone, Cdm.Ins.RemovalStone, Cdm.Ins.CaveStone });

        Cdm.Ins.BraveStone = 150; Cdm.Ins.CaveStone = 6;
        // All three options are filled, so refining does nothing and takes no stones.
        Eqs.Refine(full.Id);
        Assert.Equal(150L, (long)Cdm.Ins.BraveStone);
        Eqs.Removal(full.Id, 1);
        // Removal on a rate-3 item costs 4 stones, one more than the rate.
        Assert.Equal(0L, (long)Cdm.Ins.RemovalStone);
        Assert.Equal(0, full.Options[1].BaseId);
        Assert.NotEqual(0, full.Options[2].BaseId);
        Cdm.Ins.RemovalStone = 3;
        // 3 stones are one short, so the third option stays.
        Eqs.Removal(full.Id, 2);
        Assert.NotEqual(0, full.Options[2].BaseId);
        Eqs.Refine(full.Id);
        Assert.Equal(0L, (long)Cdm.Ins.BraveStone);
        var refined = full.Options[1];
        // The refine fills option 1, the first empty slot, even though option 2 is filled.
        Assert.NotEqual(0, refined.BaseId);
        var eob = EquipmentOptionBaseDefine.Ins.Get(refined.BaseId);
        // The new value lies between the option's minimum and its maximum scaled by GetOpVal for
        // the highest stage plus 400.
        Assert.InRange((int)refined.Val, eob.MinValue, eob.MaxValue * EquipmentOptionBaseDefine.Ins.GetOpVal(Cdm.Ins.MaxStageNo + 400, false));
        Eqs.Marei(full.Id, 1, 7);
        // Polishing to a given value sets it exactly, for 6 cave stones on this rate-3 item.
        Assert.Equal(7, (int)full.Options[1].Val);
        Assert.Equal(0L, (long)Cdm.Ins.CaveStone);
    }

    [Fact]
    public void DismantleTakesOffWornItemsAndTheBatchKeepsLockedWornAndHigherRates()
    {
        StartMain();
        long atk = CharaManager.Ins.Chara.Atk;
        // Dismantling the worn default weapon takes it off first, empties the weapon slot and
        // lowers ATK.
        Eqs.Dismantle(1);
        Assert.Equal(0, CharaManager.Ins.GetEquipmentIds()[0]);
        Assert.Equal(1L, (long)Cdm.Ins.BraveStone);
        Assert.True(CharaManager.Ins.Chara.Atk < atk);

        var locked = Create(1, EquipmentBase.Types.Weapon);
        Eqs.SwitchIsLock(locked.Id);
        var one = Create(1, EquipmentBase.Types.Weapon);
        var gacha = Eqs.CreateEquipment(2, EquipmentBase.Types.Armor, true, 0);
        var three = Create(3, EquipmentBase.Types.Weapon);
        OpenTab();
        Tap(Menu + "BatchDismantleButton");
        // With the batch rate set to 2, only items up to rate 2 that are neither locked nor worn
        // go.
        Game.Slide(Win + "BatchDismantleWindow/Background/Sld", 2);
        Assert.Contains((1 + 3 * 5) + "こ", Game.Text(Win + "BatchDismantleWindow/Background/Msg"));
        Tap(Win + "BatchDismantleWindow/Background/YesButton");
        // One brave stone came from the earlier dismantle; the batch adds 1 for the rate-1 weapon
        // and 15 for the rate-2 armor.
        Assert.Equal(1L + 1 + 3 * 5, (long)Cdm.Ins.BraveStone);
        // The worn defaults 2 and 3, the locked weapon and the rate-3 weapon stay.
        Assert.Equal(new[] { 2, 3, (int)locked.Id, (int)three.Id }, Eqs.GetEqList().Select(e => (int)e.Id));
        Assert.Equal(2, Game.Find(Items + "WeponContent").transform.Cast<Transform>().Count());
        Shown(Win + "BatchDismantleWindow", false);
    }

    [Fact]
    public void SynthesisOfTenTakesTheCaveStonesAndTheItemsForOneOfTheNextRank()
    {
        StartMain();
        // Seven new rate-1 items plus the three defaults make the ten needed.
        for (int i = 0; i < 7; i++) { Eqs.CreateEquipment(1, false, 0); }
        Cdm.Ins.Gold = 100000; Cdm.Ins.EqMagicScroll = 100;
        // Each item is levelled twice before the synthesis.
        foreach (var e in Eqs.GetEqList()) { Eqs.LvUp(e.Id); Eqs.LvUp(e.Id); }
        Cdm.Ins.CaveStone = 9;
        OpenTab();
        Tap(Menu + "SynthesisButton");
        const string Sy = Win + "SynthesisWindow/Background/";
        Tap(Sy + "RateScroll/Viewport/Content/SyRateButton(Clone)[0]");
        // A message shows once a rate is chosen.
        Shown(Sy + "Msg");
        for (int i = 0; i < 10; i++) { Tap(Sy + "EqScroll/Viewport/Content/SyEqButton(Clone)[" + i + "]"); }
        Assert.Equal("100 %", Game.Text(Sy + "Val"));
        Assert.Equal("10 / 10", Game.Text(Sy + "Cnt"));
        // With 9 cave stones the do button is only probed, not pressed.
        Assert.NotNull(Game.Click(Sy + "DoButton"));

        Cdm.Ins.CaveStone = 10;
        Tap(Sy + "RateScroll/Viewport/Content/SyRateButton(Clone)[0]");
        for (int i = 0; i < 10; i++) { Tap(Sy + "EqScroll/Viewport/Content/SyEqButton(Clone)[" + i + "]"); }
        Tap(Sy + "DoButton");
        // The synthesis takes all 10 cave stones and all ten items, leaving one rate-2 item.
        Assert.Equal(0L, (long)Cdm.Ins.CaveStone);
        var made = Assert.Single(Eqs.GetEqList());
        Assert.Equal(2, made.Rate);
        Assert.Equal(made.Name, Game.Text("Canvas/GetWindow(Clone)/Background/Name"));
        // The worn defaults were used up, so every worn slot is now empty.
        Assert.Equal(new int[6], CharaManager.Ins.GetEquipmentIds());
        Shown(Win + "SynthesisWindow", false);
    }

    [Fact]
    public void FusionOpensAfterStage1000AndTakesItsStonesAndBothItemsOnFailure()
    {
        StartMain();
        var a = Create(9, EquipmentBase.Types.Weapon);
        var b = Create(9, EquipmentBase.Types.Armor);
        var young = Create(9, EquipmentBase.Types.Weapon);
        Cdm.Ins.Gold = long.MaxValue / 4; Cdm.Ins.EqMagicScroll = 1000000;
        // Only a and b are levelled to 99; the unlevelled item is left out of the fusion list
        // below.
        for (int i = 0; i < 99; i++) { Eqs.LvUp(a.Id); Eqs.LvUp(b.Id); }
        Cdm.Ins.BraveStone = 30000; Cdm.Ins.CaveStone = 500;
        Cdm.Ins.MaxStageNo = 1000;
        OpenTab();
        // At a highest stage of 1000 the fusion button is hidden; 1001 shows it.
        Shown(Menu + "FusionButton", false);
        Cdm.Ins.MaxStageNo = 1001;
        OpenTab();
        Tap(Menu + "FusionButton");
        const string Fu = Win + "FusionWindow/Background/";
        Tap(Fu + "RateScroll/Viewport/Content/FuRateButton(Clone)[0]");
        Game.Slide(Fu + "Slider", 1234);
        Assert.Equal("1.0a / 20.0a", Game.Text(Fu + "BraveStone"));
        // At the first rate a slider value of 1234 shows this brave stone cost and a 32 % chance.
        Assert.Equal("32 %", Game.Text(Fu + "Val"));

        Tap(Fu + "RateScroll/Viewport/Content/FuRateButton(Clone)[2]");
        // At the third rate the chance is 0 %, so the fusion below must fail.
        Assert.Equal("0 %", Game.Text(Fu + "Val"));
        Assert.Equal(2, Game.Find(Fu + "EqScroll/Viewport/Content").transform.Cast<Transform>().Count());
        Tap(Fu + "EqScroll/Viewport/Content/SyEqButton(Clone)[0]");
        Tap(Fu + "EqScroll/Viewport/Content/SyEqButton(Clone)[1]");
        Tap(Fu + "DoButton");
        // The failure takes all 500 cave stones and both chosen items, while brave stones stay at
        // 30000.
        Assert.Equal(0L, (long)Cdm.Ins.CaveStone);
        Assert.Equal(30000L, (long)Cdm.Ins.BraveStone);
        Assert.Equal(new[] { 1, 2, 3, (int)young.Id }, Eqs.GetEqList().Select(e => (int)e.Id));
        Assert.Equal("ゆうごうに\nしっぱいしました(T_T)", Game.Text(Win + "MessageWindow/Background/Message"));
    }

    [Fact]
    public void EquipmentAndTheBatchRateSurviveARestart()
    {
        StartMain();
        // A rate-4 gacha accessory with two options is levelled, locked and worn, so all of these
        // must be saved.
        var gacha = Eqs.CreateEquipment(4, EquipmentBase.Types.Accessory, true, 2);
        Cdm.Ins.Gold = 100000; Cdm.Ins.EqMagicScroll = 100;
        Eqs.LvUp(gacha.Id);
        Eqs.SwitchIsLock(gacha.Id);
        CharaManager.Ins.SetEquipment(EquipmentBase.Types.Accessory, true, gacha.Id, 2);
        OpenTab();
        Tap(Menu + "BatchDismantleButton");
        // The batch rate is moved to 3 before the restart; it must come back as 3.
        Game.Slide(Win + "BatchDismantleWindow/Background/Sld", 3);
        var saved = Eqs.GetEqList().Select(e => e.SaveData).ToList();
        var worn = CharaManager.Ins.GetEquipmentIds();

        Restart();
        StartTo("Main");
        Game.Run(0.2f);
        // The items' save strings, the worn ids and the item's value must all match those from
        // before the restart.
        Assert.Equal(saved, Eqs.GetEqList().Select(e => e.SaveData));
        Assert.Equal(worn, CharaManager.Ins.GetEquipmentIds());
        Assert.Equal(gacha.Val, Eqs.GetEq(gacha.Id).Val);
        OpenTab();
        Tap(Menu + "BatchDismantleButton");
        Assert.Equal("3", Game.Text(Win + "BatchDismantleWindow/Background/Rate"));
    }
}

/*
 * Drives the character tab through the running game and checks the resulting numbers on the
 * character and in the shared data. Each test starts the main scene, sets gold, diamonds, stones
 * or stage in Cdm.Ins, then acts by UI clicks or by direct manager calls. Results are checked on
 * Ch, on Cdm.Ins and on panel texts read by path. Some checks need Game.Run afterwards, because
 * the panel shows new values only after time passes. Expected values are traced from the game's
 * own rules, such as 3 SP and 3 base ATK per level and 2 ATK per STR.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The character tab (level up, SP, status, outfits, rebirth) and the character's rules.</summary>
public class CharaTest : Play
{
    /// <summary>
    /// Path prefixes for the status panel's scroll content; G, S and M are sections under it.
    /// </summary>
    const string C = "Canvas/Menu/CharaPanel/Status/Viewport/Content/";
    const string G = C + "General/";
    const string S = C + "StatusUp/";
    const string M = C + "MainStatus/";
    /// <summary>
    /// The rebirth and outfit windows live under Canvas/Window rather than the menu, so they get
    /// prefixes of their own.
    /// </summary>
    const string R = "Canvas/Window/ReincarnationWindow/Background/";
    const string O = "Canvas/Window/CoordWondow/Background/";

    /// <summary>
    /// Read through CharaManager.Ins on every use, so after Restart it refers to the reloaded
    /// character rather than a stale one.
    /// </summary>
    static Chara Ch { get { return CharaManager.Ins.Chara; } }

    [Fact]
    public void LevelUpByOneAndByTenCostsTheShownGoldAndGivesSp()
    {
        StartMain();
        // The ×10 button is hidden until a level is bought; the final check shows it hides again
        // about five seconds later.
        Shown(G + "LvUp10Button", false);
        Cdm.Ins.Gold = 100000;
        Game.Run(0.3f);
        // The text is read after 0.3 s of play, once the panel has refreshed with the new gold.
        Assert.Equal("12", Game.Text(G + "LvUpButton/NeedGold"));
        Click(G + "LvUpButton");
        Assert.Equal(100000 - 12, (long)Cdm.Ins.Gold);
        Game.Run(0.2f);
        Assert.Equal("2", Game.Text(G + "Lv"));
        // One level gives 3 SP, so the ten levels bought below take SP from 3 to 33.
        Assert.Equal("3", Game.Text(G + "Sp"));

        var shown = Game.Text(G + "LvUp10Button/NeedGold");
        long gold = Cdm.Ins.Gold;
        Click(G + "LvUp10Button");
        // The cost shown before the press must match the gold actually taken, formatted the same
        // way by NumCvt.Long2String.
        Assert.Equal(shown, NumCvt.Long2String(gold - Cdm.Ins.Gold));
        Assert.Equal(12L, (long)Ch.Lv);
        Assert.Equal(33L, (long)Ch.Sp);
        Game.Run(5f);
        Shown(G + "LvUp10Button", false);
    }

    [Fact]
    public void LevelUpBuysOnlyTheLevelsTheGoldCovers()
    {
        StartMain();
        // Gold for exactly Lv 1→2 (12) and Lv 2→3 (29), plus 5 spare: the ×10 press stops at Lv 3
        // and leaves those 5.
        Cdm.Ins.Gold = 12 + 29 + 5;
        Game.Run(0.3f);
        Click(G + "LvUpButton");
        Click(G + "LvUp10Button");
        Assert.Equal(3L, (long)Ch.Lv);
        Assert.Equal(5L, (long)Cdm.Ins.Gold);
        Game.Run(0.3f);
        // With only 5 gold left, both buttons are checked through Game.Click's non-null result
        // rather than pressed through Click.
        Assert.NotNull(Game.Click(G + "LvUpButton"));
        Assert.NotNull(Game.Click(G + "LvUp10Button"));
    }

    [Fact]
    public void SpGoesIntoStatsByOneAndByTenAndRaisesTheirTotals()
    {
        StartMain();
        Cdm.Ins.Gold = 1000000;
        // Four levels give 12 SP: 1 STR, 10 VIT and the last 1 DEX use it all.
        CharaManager.Ins.LvUp(4);
        Game.Run(0.3f);
        long atk = Ch.Atk, hp = Ch.MaxHp;
        Click(S + "StrPlusButton");
        Click(S + "VitAllButton");
        Click(S + "DexAllButton");
        Assert.Equal(new long[] { 1, 10, 1, 0 }, new long[] { Ch.Str, Ch.Vit, Ch.Dex, Ch.Luk });
        // Each STR adds 2 ATK and each VIT adds 10 max HP.
        Assert.Equal(atk + 2, Ch.Atk);
        Assert.Equal(hp + 100, Ch.MaxHp);
        Game.Run(0.2f);
        Assert.Equal("0", Game.Text(G + "Sp"));
        // Base ATK is 10 at Lv 1 plus 3 per level plus 2 per STR: 10 + 4 × 3 + 2 = 24.
        Assert.Equal("[ 24 ]", Game.Text(M + "AtkBase"));
        Assert.Equal("[ 280 ]", Game.Text(M + "MaxHpBase"));
        Assert.Equal("[ 1 ]", Game.Text(M + "CcBase"));
        // No SP is left, so both LUK buttons are checked through Game.Click instead of pressed.
        Assert.NotNull(Game.Click(S + "LukPlusButton"));
        Assert.NotNull(Game.Click(S + "LukAllButton"));
    }

    [Fact]
    public void StatusShowsTheWornItemsAndTheirBonusBesideTheBase()
    {
        StartMain();
        var weapon = EquipmentManager.Ins.CreateEquipment(1, EquipmentBase.Types.Weapon, false, 0);
        var ring = EquipmentManager.Ins.CreateEquipment(1, EquipmentBase.Types.Accessory, false, 0);
        CharaManager.Ins.SetEquipment(EquipmentBase.Types.Weapon, true, weapon.Id);
        // The last argument picks accessory slot 2, which is the sixth entry of EqIds.
        CharaManager.Ins.SetEquipment(EquipmentBase.Types.Accessory, true, ring.Id, 2);
        Click("Canvas/Menu/ButtonList/StatusButton");
        Assert.Equal(weapon.Name, Game.Text(C + "Equipment/WeaponName"));
        Assert.Equal(ring.Name, Game.Text(C + "Equipment/Accessory2Name"));
        Assert.Equal("", Game.Text(C + "Equipment/Accessory0Name"));
        Assert.Equal("[ 10 ]", Game.Text(M + "AtkBase"));
        // The ring adds to the ATK bonus only when its value type is ATK; otherwise only the
        // weapon counts.
        long ringAtk = ring.ValType == EquipmentBase.ValTypes.ATK ? (long)ring.Val : 0;
        Assert.Equal("( " + (weapon.Val + ringAtk) + " )", Game.Text(M + "AtkUpVal"));
        // EqIds holds weapon, the default items 2 and 3, then the three accessory slots.
        Assert.Equal(new[] { (int)weapon.Id, 2, 3, 0, 0, (int)ring.Id }, Ch.EqIds);

        // Taking the accessory off empties its slot only.
        CharaManager.Ins.SetEquipment(EquipmentBase.Types.Accessory, false, ring.Id);
        Assert.Equal(new[] { (int)weapon.Id, 2, 3, 0, 0, 0 }, Ch.EqIds);
        // With the ring off, ATK is the Lv 1 base of 10 plus the weapon alone.
        Assert.Equal(10 + (long)weapon.Val, Ch.Atk);
    }

    [Fact]
    public void ARareNameAnimatesOnlyWhileThatItemIsWorn()
    {
        StartMain();
        // A rate-8 weapon is the rare case whose name carries a running Animator.
        var rare = EquipmentManager.Ins.CreateEquipment(8, EquipmentBase.Types.Weapon, false, 0);
        CharaManager.Ins.SetEquipment(EquipmentBase.Types.Weapon, true, rare.Id);
        Click("Canvas/Menu/ButtonList/StatusButton");
        var name = Game.Find(C + "Equipment/WeaponName").GetComponent<Animator>();
        Assert.True(name.enabled);
        CharaManager.Ins.SetEquipment(EquipmentBase.Types.Weapon, true, 1);
        // Switching tabs away and back makes the status panel redraw with the default weapon.
        Click("Canvas/Menu/ButtonList/EquipmentButton");
        Click("Canvas/Menu/ButtonList/StatusButton");
        Assert.Equal(EquipmentManager.Ins.GetEq(1).Name, Game.Text(C + "Equipment/WeaponName"));
        Assert.False(name.enabled);
    }

    [Fact]
    public void AnOutfitIsChosenInTheCoordWindowOnceBought()
    {
        StartMain();
        Click(C + "ButtonList/CoordButton");
        Shown("Canvas/Window/CoordWondow");
        // Before the outfit is bought, the second outfit button is only probed; the window stays
        // open until cancelled.
        Assert.NotNull(Game.Click(O + "Scroll View/Viewport/Content/CoordButton(Clone)[1]"));
        Click(O + "CancelButton");
        Shown("Canvas/Window/CoordWondow", false);

        Cdm.Ins.Diamond = 500;
        // 500 diamonds are enough to buy the outfit through the shop; choosing it then closes the
        // window.
        ShopManager.Ins.Buy(ShopDefine.ST_COORD1);
        Click(C + "ButtonList/CoordButton");
        Click(O + "Scroll View/Viewport/Content/CoordButton(Clone)[1]");
        Shown("Canvas/Window/CoordWondow", false);
        // The choice shows on the scene sprite and on the character's second image.
        Assert.Equal("Sprites/Ch/Ch1_A", Game.Find("Main/Background/Chara/Anim/A").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Equal("Sprites/Ch/Ch1_B", Ch.ImageB.name);
    }

    [Fact]
    public void NormalRebirthPaysBraveStonesAndResetsLevelButKeepsNameAndGear()
    {
        StartMain();
        CharaManager.Ins.SetName("ゆうしゃ");
        var ring = EquipmentManager.Ins.CreateEquipment(1, EquipmentBase.Types.Accessory, false, 0);
        CharaManager.Ins.SetEquipment(EquipmentBase.Types.Accessory, true, ring.Id);
        Cdm.Ins.Gold = 1000000;
        // The ten levels and 5 STR are there to show that the rebirth sets level, SP and STR back
        // to their start.
        CharaManager.Ins.LvUp(10);
        CharaManager.Ins.StatusUp(Status.Sub.Str, 5);
        Cdm.Ins.StageNo = 150;
        Click(C + "ButtonList/ReincarnationButton");
        // At stage 150 the window offers 194 brave stones for a normal rebirth.
        Assert.Equal("194", Game.Text(R + "Ok/SumBs"));
        Click(R + "Ok/NomalButton");

        Shown("Canvas/Window/ReincarnationWindow", false);
        Assert.Equal(194L, (long)Cdm.Ins.BraveStone);
        Assert.Equal(1, (int)Cdm.Ins.ReincarnationCnt);
        Assert.Equal(0L, (long)Cdm.Ins.Gold);
        // Level returns to 1 with no SP or STR, gold to 0, and HP is refilled to the new max.
        Assert.Equal(new long[] { 1, 0, 0 }, new long[] { Ch.Lv, Ch.Sp, Ch.Str });
        Assert.Equal(Ch.MaxHp, (long)Ch.Hp);
        Assert.Equal("ゆうしゃ", Ch.Name);
        // The ring given no slot went to the first accessory slot and stays there through the
        // rebirth.
        Assert.Equal(new[] { 1, 2, 3, (int)ring.Id, 0, 0 }, Ch.EqIds);
        // Gm and Gv play the rebirth, then its story pop-up shows.
        Assert.True(Game.RunUntil(() => Game.Text("Canvas/Window/PopUpWindow(Clone)/Background/TalkSet/Msg/Text") == "おかいもー", 5));
    }

    [Fact]
    public void DiamondRebirthDoublesTheBonusFor300Diamonds()
    {
        StartMain();
        Cdm.Ins.StageNo = 150;
        // 350 diamonds cover the 300-diamond rebirth, leaving 50.
        Cdm.Ins.Diamond = 350;
        Click(C + "ButtonList/ReincarnationButton");
        Click(R + "Ok/DiamondButton");
        // Twice the 194 a normal rebirth gives at this stage; the stage then goes back to 1.
        Assert.Equal(388L, (long)Cdm.Ins.BraveStone);
        Assert.Equal(50L, (long)Cdm.Ins.Diamond);
        Assert.Equal(1, (int)Cdm.Ins.StageNo);
    }

    [Fact]
    public void RebirthNeedsAStageAbove100AndAddsTheWingBonus()
    {
        StartMain();
        // Stage 100 is not enough, so the window shows the Ng part instead of the offer.
        Cdm.Ins.StageNo = 100;
        Click(C + "ButtonList/ReincarnationButton");
        Shown(R + "Ng");
        Shown(R + "Ok", false);
        Click(R + "CloseButton");

        Cdm.Ins.StageNo = 101;
        // 100 diamonds pay for the wing upgrade; the 299 left are one short of a diamond rebirth.
        Cdm.Ins.Diamond = 100 + 299;
        ShopManager.Ins.Buy(ShopDefine.SP_REINCARNATION_UP);
        Click(C + "ButtonList/ReincarnationButton");
        Shown(R + "Ng", false);
        // At stage 101 the stage part is 100, the wing adds 10 and no movie bonus was earned: 110
        // in all.
        Assert.Equal(new[] { "100", "0", "10", "110" },
            new[] { "Stage/StageBs", "Movie/MovieBs", "Wing/WingBs", "SumBs" }.Select(t => Game.Text(R + "Ok/" + t)));
        // With 299 diamonds the diamond option is only probed; the normal rebirth is the one
        // taken.
        Assert.NotNull(Game.Click(R + "Ok/DiamondButton"));
        Click(R + "Ok/NomalButton");
        Assert.Equal(110L, (long)Cdm.Ins.BraveStone);
        Assert.Equal(299L, (long)Cdm.Ins.Diamond);
    }

    [Fact]
    public void ATeamPetABookAndAPotionRaiseTheTotalsTheyName()
    {
        StartMain();
        Cdm.Ins.Gold = 1000000;
        CharaManager.Ins.LvUp(4);
        CharaManager.Ins.StatusUp(Status.Sub.Str, 10);
        // A late-game ATK pet (base 100): an odd total above 2^24 still reads exactly.
        long roll = 16777217 - Ch.Atk % 2, atk = Ch.Atk + 100 + roll, def = Ch.Def;
        PetManager.Ins.PetList.Add(new Pet("1,14,0," + roll + ",0_0#0_0#0_0#"));
        // Only once the pet is put in the team does its ATK reach the character.
        PetManager.Ins.SetTeam(1);
        Assert.Equal(atk, Ch.Atk);

        // The ATK book adds 20 % of the 20 ATK that 10 STR gave.
        Cdm.Ins.BraveStone = 5;
        ExchangeManager.Ins.Exchange(ExchangeDefine.BO_ATK_UP);
        // 20 % of 20 is 4.
        Assert.Equal(atk + 4, Ch.Atk);
        Cdm.Ins.BraveStone = 200;
        ExchangeManager.Ins.Exchange(ExchangeDefine.BO_AS_UP);
        // The second book costs 200 brave stones and sets Ats to 0.99.
        Assert.Equal(0.99f, Ch.Ats, 4);

        CharaManager.Ins.SetDamageUp(0.5f);
        CharaManager.Ins.SetDamageCut(1f);
        // A damage-up of 0.5 multiplies ATK by 1.5, and a damage-cut of 1 doubles DEF.
        Assert.Equal((atk + 4) * 3 / 2, Ch.Atk);
        Assert.Equal(def * 2, Ch.Def);
        // The same calls with negative amounts undo the boosts, so they add up rather than
        // overwrite.
        CharaManager.Ins.SetDamageUp(-0.5f);
        CharaManager.Ins.SetDamageCut(-1f);
        Assert.Equal(atk + 4, Ch.Atk);
        Assert.Equal(def, Ch.Def);
    }

    [Fact]
    public void OptionsAddMultiplyAndGrowEveryTenLevels()
    {
        StartMain();
        Cdm.Ins.Gold = 1000000;
        // Nine level-ups bring the character to Lv 10, so the per-10-levels option gives +1.
        CharaManager.Ins.LvUp(9);
        long weapon = EquipmentManager.Ins.GetEq(1).Val;
        // The worn weapon: ATK + 7, DMG + 50 %, damage potion's cooldown - 3 s.
        var options = EquipmentManager.Ins.GetEq(1).Options;
        options[0] = new EquipmentOption("3_7");
        options[1] = new EquipmentOption("27_50");
        options[2] = new EquipmentOption("24_3");
        // A team pet of ATK 100 (+5): ATK + 100 %, ATK + 1 for every 10 levels, gold + 20 %.
        PetManager.Ins.PetList.Add(new Pet("1,14,0,5,4_100#32_1#29_20#"));
        PetManager.Ins.SetTeam(1);

        // 37 is the Lv 10 base (10 + 9 × 3) and 105 is the pet's 100 + 5; the flat parts are
        // summed, then ×2 from ATK +100 % and ×1.5 from DMG +50 % make ×3.
        Assert.Equal((37 + weapon + 7 + 105 + 1) * 3, Ch.Atk);
        Assert.Equal(1.2f, Ch.GoldUp, 4);
        Assert.Equal(-3f, Ch.Dpot);
    }

    [Fact]
    public void CharaSurvivesARestart()
    {
        StartMain();
        // The name holds a comma and a hash, and it must come back unchanged after the restart.
        CharaManager.Ins.SetName("ゆう,しゃ#1");
        Cdm.Ins.Gold = 1000000;
        CharaManager.Ins.LvUp(3);
        CharaManager.Ins.StatusUp(Status.Sub.Luk, 4);
        var ring = EquipmentManager.Ins.CreateEquipment(1, EquipmentBase.Types.Accessory, false, 0);
        CharaManager.Ins.SetEquipment(EquipmentBase.Types.Accessory, true, ring.Id, 1);
        Ch.SetImgId(2);
        Ch.SetHp(-7);
        // Saved before the snapshot so that the restart reloads exactly these values.
        CharaManager.Ins.Save();
        var before = new object[] { Ch.Name, (long)Ch.Lv, (long)Ch.Sp, (long)Ch.Luk, (long)Ch.Hp, Ch.MaxHp, Ch.Atk, Ch.ImageA.name, Ch.EqIds };

        Restart();
        Assert.Equal(before, new object[] { Ch.Name, (long)Ch.Lv, (long)Ch.Sp, (long)Ch.Luk, (long)Ch.Hp, Ch.MaxHp, Ch.Atk, Ch.ImageA.name, Ch.EqIds });
        // After the restart the main scene is entered again so the panel's name label can be read.
        StartTo("Main");
        Game.Run(0.2f);
        Assert.Equal("ゆう,しゃ#1", Game.Text(G + "Name"));
    }
}

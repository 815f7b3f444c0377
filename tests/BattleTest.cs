/*
 * Drives the Main and Prologue scenes frame by frame through the Play base class and the Game
 * helpers, and checks the battle's rules through the game's singletons. Most tests set saved
 * state, such as Cdm.Ins.StageNo, EnemuCnt or the talks already shown, before StartMain; Restart
 * followed by StartTo brings the scene up again to check what was kept. StepTalks and LinesOf read
 * the story pop-ups: the first clicks through each pop-up and collects its typed text, and the
 * second matches those texts in order against a talk's messages. Pass moves
 * UnbiasedTime.Instance.Offset by the same seconds as the frames, so timed cooldowns and potion
 * effects can run out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>
/// The idle battle in the Main scene: story pop-ups and the epilogue, the stage loop,
/// treasure chests with auto-dismantle, and the potions.
/// </summary>
public class BattleTest : Play
{
    const string PopUp = "Canvas/Window/PopUpWindow(Clone)/Background/";
    const string Top = "Canvas/Top/";

    /// <summary>Steps the top-most talk pop-up until none comes for three seconds; returns what each line had typed.</summary>
    static List<string> StepTalks()
    {
        var lines = new List<string>();
        // Each pass waits up to three seconds of frames for a pop-up button, lets 0.3 s run so the
        // message has typed some text, records that text (possibly a partial line) and clicks on;
        // the loop ends the first time three seconds pass with no button.
        while (Game.RunUntil(() => Game.Find(PopUp + "Button") != null, 3)) {
            Game.Run(0.3f);
            lines.Add(Game.Text(PopUp + "TalkSet/Msg/Text"));
            Click(PopUp + "Button");
        }
        return lines;
    }

    /// <summary>Lines of the talk that start with the typed text, in order.</summary>
    static int LinesOf(int talkId, List<string> lines)
    {
        // A typed line counts when it is non-empty and a prefix of some message of the talk; the
        // assertion then requires the i-th counted line to be a prefix of the i-th message, so the
        // lines must match from the first message on, in order. Texts typed from the talk's first
        // three messages give 3; pop-up text that prefixes none of the messages is ignored.
        var talk = TalkDefine.Ins.Get(talkId).Select(t => t.Message).ToList();
        var shown = lines.Where(l => talk.Any(m => l != "" && m.StartsWith(l))).ToList();
        Assert.All(shown.Select((l, i) => talk[i].StartsWith(l)), Assert.True);
        return shown.Count;
    }

    static void ShowedTalks(params int[] ids)
    {
        foreach (var id in ids) { TalkManager.Ins.Showed(id); }
    }

    /// <summary>A hero of level 101 at full HP: strong enough for the first bosses.</summary>
    static void StrongHero()
    {
        Cdm.Ins.Gold = 1000000000000;
        CharaManager.Ins.LvUp(100);
        // ResetHp comes after the level-up, so HP equals the raised maximum rather than the old
        // one.
        CharaManager.Ins.Chara.ResetHp();
        CharaManager.Ins.Save();
    }

    static void Pass(int seconds)
    {
        // UnbiasedTime's offset moves by the same seconds as the frames run, so code timed by
        // either clock sees the same span pass.
        UnbiasedTime.Instance.Offset += TimeSpan.FromSeconds(seconds);
        Game.Run(seconds);
    }

    // ---- Story, stage loop, drops and potions ----

    [Fact]
    public void EpilogueAfterTheStage1000BossPopUpThenMain()
    {
        // The stage-1000 boss is down (five enemies) when the stage screen comes.
        Cdm.Ins.StageNo = 1000;
        Cdm.Ins.EnemuCnt = 5;
        StartMain();
        Click("Canvas/Menu/ButtonList/ShopButton");
        Click("Canvas/Menu/ButtonList/SubMenuButton");
        Game.Run(0.5f);
        Click("Canvas/Menu/SubMenuPanel/HelpButton");
        Assert.True(LinesOf(TalkDefine.TALK_1000BOSS_DIED, StepTalks()) > 0);
        StartTo("Prologue");
        Assert.Equal("エピローグ", Game.Text("Canvas/Curtain/Text"));
        Click("Canvas/Button");
        Game.Run(1f);
        Assert.Equal("もんばんは", Game.Text("Canvas/Curtain/Text"));
        // Clicks through the epilogue's curtain texts 1.1 s apart, at most 40 times, and stops as
        // soon as the scene is no longer Prologue; the StartTo("Main") after it checks where it
        // went.
        for (int i = 0; i < 40 && Player.SceneName == "Prologue"; i++) {
            Game.Click("Canvas/Button");
            Game.Run(1.1f);
        }
        StartTo("Main");
        // Stage 1001 shows that play went on past 1000 once the epilogue was done, and IsEpilogue
        // is cleared again.
        Assert.True(Game.RunUntil(() => Game.Text(Top + "StageNo") == "1001", 3));
        Assert.False(TemporaryData.IsEpilogue);
        // The menus opened before work in the new Main scene.
        Click("Canvas/Menu/ButtonList/ShopButton");
        Click("Canvas/Menu/ShopPanel/ButtonList/Viewport/Content/FreeButton");
        Click("Canvas/Menu/ButtonList/SubMenuButton");
        Game.Run(0.5f);
        Click("Canvas/Menu/SubMenuPanel/HelpButton");
        Shown("Canvas/Window/HelpWindow");
    }

    [Fact]
    public void FirstStageTalkStepsLineByLineAndShowsOnce()
    {
        StartMain();
        // Every message of the first talk is seen in the first run and none after Restart, so the
        // talk is shown once across restarts.
        Assert.Equal(TalkDefine.Ins.Get(TalkDefine.TALK_FIRST).Count, LinesOf(TalkDefine.TALK_FIRST, StepTalks()));
        Restart();
        StartTo("Main");
        Assert.Equal(0, LinesOf(TalkDefine.TALK_FIRST, StepTalks()));
    }

    [Fact]
    public void StageLoopFightsFiveEnemiesForGoldThenTheNextStageAndRegeneratesHp()
    {
        StartMain();
        // Waits for the first story pop-up, so the scene has started before the potion count and
        // HP are changed.
        Assert.True(Game.RunUntil(() => Game.Find(PopUp + "Button") != null, 3));
        ExchangeManager.Ins.GetItem(ExchangeDefine.BO_HEAL).SetCount(5);
        Assert.Equal("1", Game.Text(Top + "StageNo"));
        // SetHp(-50) takes 100 HP down to 50; one regeneration step within 1.2 s brings it to 55,
        // and the HP label shows that after a further 0.3 s.
        CharaManager.Ins.Chara.SetHp(-50);
        Assert.True(Game.RunUntil(() => (long)CharaManager.Ins.Chara.Hp != 50, 1.2f));
        Assert.Equal(55L, (long)CharaManager.Ins.Chara.Hp);
        Game.Run(0.3f);
        Assert.Equal("55 / 100", Game.Text(Top + "Hp"));

        // The talk is stepped away so the battle runs; the loop then watches up to 60 s for a
        // damage number and for stage 2.
        StepTalks();
        bool hitShown = false;
        Assert.True(Game.RunUntil(() => {
            hitShown |= Game.Find(Top + "DamageEnemy(Clone)") != null;
            return Game.Text(Top + "StageNo") == "2";
        }, 60));
        Assert.True(hitShown);
        // Five kills moved the stage from 1 to 2 and reset EnemuCnt to 0; the gold check asks at
        // least 45 for them, 9 a kill.
        Assert.Equal(5L, (long)Cdm.Ins.AllEnemyCnt);
        Assert.Equal(0L, (long)Cdm.Ins.EnemuCnt);
        Assert.True(Cdm.Ins.Gold >= 5 * 9);
    }

    [Fact]
    public void BossChestDropsGoldBraveStoneDiamondAndEquipment()
    {
        // Talks 0, 3 and 4 are marked shown so no story pop-up holds up the fight; EnemuCnt 4 at
        // stage 20 puts the boss up next.
        ShowedTalks(0, 3, 4);
        Cdm.Ins.StageNo = 20;
        Cdm.Ins.EnemuCnt = 4;
        StrongHero();
        StartMain();
        // The GetMessage pop-up lists the chest's drops; its diamond count of 1 marks the boss
        // chest's message.
        Assert.True(Game.RunUntil(() => Game.Text(Top + "GetMessage(Clone)/Diamond/Text") == "1", 30));
        Assert.Equal("1", Game.Text(Top + "GetMessage(Clone)/WorldStone/Text"));
        Assert.Equal(EquipmentManager.Ins.GetEqList().Last().Name, Game.Text(Top + "GetMessage(Clone)/Bag/Text"));
        Game.Run(0.5f);
        Assert.Equal("4/20", Game.Text("Canvas/Menu/DataPanel/Bag"));
        Assert.Equal(1L, (long)Cdm.Ins.Diamond);
        // The cave stone drop can miss, so the expected count follows what the message shows.
        Assert.Equal(Game.Text(Top + "GetMessage(Clone)/CaveStone/Text") == "1" ? 1L : 0L, (long)Cdm.Ins.CaveStone);
    }

    [Fact]
    public void GuardPotionFromTheStage10PopUpRaisesDefenceForItsDurationThenCoolsDown()
    {
        StartMain();
        // At stage 1 only the heal potion is shown; the guard potion appears once the stage-10
        // talk has been seen.
        Shown(Top + "PotionHeal/Image");
        Shown(Top + "PotionDmgCut/Image", false);
        Shown(Top + "PotionDmg/Image", false);

        ShowedTalks(0);
        Cdm.Ins.StageNo = 10;
        StrongHero();
        Restart();
        StartTo("Main");
        Assert.True(LinesOf(TalkDefine.TALK_SUBBOSS, StepTalks()) > 0);
        Shown(Top + "PotionDmgCut/Image");
        Shown(Top + "PotionDmg/Image", false);

        // Def triples on the click; a second click 0.2 s later returns non-null while the effect
        // runs, and its timer reads 28 to 30 seconds.
        long def = CharaManager.Ins.Chara.Def;
        Click(Top + "PotionDmgCut/Image");
        Assert.Equal(def * 3, CharaManager.Ins.Chara.Def);
        Game.Run(0.2f);
        Assert.NotNull(Game.Click(Top + "PotionDmgCut/Image"));
        Assert.InRange(int.Parse(Game.Text(Top + "PotionDmgCut/Time")), 28, 30);
        // After 30 s Def is back but the potion still cools down (non-null click); after 300 s
        // more, Click takes it again.
        Pass(30);
        Assert.Equal(def, CharaManager.Ins.Chara.Def);
        Assert.NotNull(Game.Click(Top + "PotionDmgCut/Image"));
        Pass(300);
        Click(Top + "PotionDmgCut/Image");
    }

    // ---- Battle rules ----

    static Enemy Foe(long atk, long def, long hit, long agi, long cc, long cd, long cr)
    {
        // A 1000-HP enemy of type Nomal, its other constructor arguments being the stats in the
        // order Foe takes them.
        var e = new Enemy(1000, atk, def, hit, agi, 1f, cc, cd, cr);
        e.SetType(Enemy.Types.Nomal);
        return e;
    }

    [Fact]
    public void AttacksHitMissAndCriticalByHitAgiAndCriticalRates()
    {
        // The target has Def 40, Agi 100 and Cr 10; each attacker below varies Atk, Hit, Cc and
        // Cd.
        var target = Foe(0, 40, 0, 100, 0, 0, 10);
        bool isHit, isCritical;
        long damage;

        // Hit far over Agi always lands; Cc 10 under Cr never criticals: ceil(100 / 2 - 40 / 4) = 40, times 0.9 to 1.1.
        target.UnderAttack(Foe(100, 0, 1000, 0, 0, 0, 0), out isHit, out isCritical, out damage);
        Assert.True(isHit);
        Assert.False(isCritical);
        Assert.InRange(damage, 35, 44);
        Assert.Equal(1000 - damage, (long)target.Hp);

        // Cc far over Cr always criticals at 1.5 + Cd / 100 times: ceil(100 * 2 / 2 - 10) = 90.
        target.ResetHp();
        target.UnderAttack(Foe(100, 0, 1000, 0, 200, 50, 0), out isHit, out isCritical, out damage);
        Assert.True(isHit && isCritical);
        // 90 times 0.9 to 1.1 gives 81 to 99, inside the asserted 80 to 99.
        Assert.InRange(damage, 80, 99);

        // Hit 80 or more under Agi never lands.
        target.ResetHp();
        // Hit 0 against Agi 100 is 100 under, so the attack misses, and a miss is not critical
        // even at Cc 200.
        target.UnderAttack(Foe(100, 0, 0, 0, 200, 0, 0), out isHit, out isCritical, out damage);
        Assert.False(isHit || isCritical);
        Assert.Equal(0L, damage);
        Assert.Equal(1000L, (long)target.Hp);

        // A hit that Def outweighs still deals 1.
        target.UnderAttack(Foe(1, 0, 1000, 0, 0, 0, 0), out isHit, out isCritical, out damage);
        // ceil(1 / 2 - 40 / 4) is ceil(-9.5) = -9, raised to the minimum damage of 1.
        Assert.Equal(1L, damage);
    }

    [Fact]
    public void DeathSendsTheHeroBackToTheFirstStageOfTheBlockAtFullHp()
    {
        Cdm.Ins.StageNo = 2000;
        StartMain();
        // The starting hero loses at stage 2000; death moves the stage to 1991, the first of the
        // block 1991 to 2000, and counts one death.
        Assert.True(Game.RunUntil(() => Cdm.Ins.StageNo != 2000, 30));
        Assert.Equal(1991, (int)Cdm.Ins.StageNo);
        Assert.Equal(1L, (long)Cdm.Ins.AllDieCnt);
        Assert.True(Game.RunUntil(() => Game.Text(Top + "StageNo") == "1991", 3));
        Game.Run(0.3f);
        Assert.Equal("100 / 100", Game.Text(Top + "Hp"));
    }

    [Fact]
    public void TenthStagesEndWithASubBossAndListedStagesWithABoss()
    {
        StartMain();
        // Each case is a stage, the type of its last enemy, and that enemy's max-HP multiplier
        // over a normal enemy of the same stage; stage 31 has no special last enemy, so the
        // multiplier is 1.
        var cases = new[] {
            Tuple.Create(10, Enemy.Types.SubBoss, 6), Tuple.Create(20, Enemy.Types.Boss, 12), Tuple.Create(30, Enemy.Types.SubBoss, 6),
            Tuple.Create(31, Enemy.Types.Nomal, 1), Tuple.Create(50, Enemy.Types.Boss, 12), Tuple.Create(1000, Enemy.Types.Boss, 12),
        };
        foreach (var c in cases) {
            Cdm.Ins.StageNo = c.Item1;
            // EnemuCnt 3 gives a normal enemy whose MaxHp is the base; EnemuCnt 4 gives the last
            // one, at stage 20 a boss with 12 times that HP, starting at full HP.
            Cdm.Ins.EnemuCnt = 3;
            EnemyManager.Ins.InitEnemy();
            Assert.Equal(Enemy.Types.Nomal, EnemyManager.Ins.Enemy.Type);
            long hp = EnemyManager.Ins.Enemy.MaxHp;
            Cdm.Ins.EnemuCnt = 4;
            EnemyManager.Ins.InitEnemy();
            Assert.Equal(c.Item2, EnemyManager.Ins.Enemy.Type);
            Assert.Equal(hp * c.Item3, EnemyManager.Ins.Enemy.MaxHp);
            Assert.Equal(EnemyManager.Ins.Enemy.MaxHp, (long)EnemyManager.Ins.Enemy.Hp);
        }
    }

    // ---- Story pop-up rules ----

    [Fact]
    public void Stage20BossTalkGivesAPetAndBossTalksGiveDiamondsAlsoAfterARebirth()
    {
        ShowedTalks(0);
        Cdm.Ins.StageNo = 20;
        Cdm.Ins.EnemuCnt = 5;
        StartMain();
        // A one-line pop-up (as an ad reward shows) opens over the talk; the talk still steps through every line.
        Assert.True(Game.RunUntil(() => Game.Text(PopUp + "TalkSet/Msg/Text").StartsWith("ふぉ"), 3));
        PopUpManager.Ins.Show(new List<Talk> { new Talk(Talk.Type.King, "ダイヤを3こゲットじゃ！") });
        Assert.Equal(TalkDefine.Ins.Get(TalkDefine.TALK_20BOSS_DIED).Count, LinesOf(TalkDefine.TALK_20BOSS_DIED, StepTalks()));
        // Closing the stage-20 boss talk gives exactly one pet, shown by name in the get window.
        Assert.Single(PetManager.Ins.PetList);
        Assert.Equal(PetManager.Ins.PetList[0].Name, Game.Text("Canvas/GetWindow(Clone)/Background/Name"));

        // After a rebirth its talk comes first, once; the boss talks go on.
        Cdm.Ins.ReincarnationCnt = 1;
        // Round 0 at stage 50 shows the rebirth talk first; round 1, after another Restart, shows
        // the stage-50 boss talk, since the rebirth talk comes once.
        for (int i = 0; i < 2; i++) {
            Cdm.Ins.StageNo = 50;
            Cdm.Ins.EnemuCnt = 5;
            Restart();
            StartTo("Main");
            Assert.True(LinesOf(i == 0 ? TalkDefine.TALK_REINCARNATION : TalkDefine.TALK_50BOSS_DIED, StepTalks()) > 0);
        }
        // The asserted total of 30 covers every diamond given since the test began.
        Assert.Equal(30L, (long)Cdm.Ins.Diamond);
    }

    [Fact]
    public void RebirthTalkPausesTheStageUntilItIsClosed()
    {
        ShowedTalks(0, 1, 2, 3, 4);
        Cdm.Ins.StageNo = 101;
        StartMain();
        StepTalks();
        // The rebirth starts from stage 101 with all earlier talks marked shown; the rebirth
        // talk's pop-up must then appear within 5 s.
        Click("Canvas/Menu/CharaPanel/Status/Viewport/Content/ButtonList/ReincarnationButton");
        Click("Canvas/Window/ReincarnationWindow/Background/Ok/NomalButton");
        Assert.True(Game.RunUntil(() => Game.Find(PopUp + "Button") != null, 5));
        long killed = Cdm.Ins.AllEnemyCnt;
        // Eight seconds with the talk open kill no enemy; once it is stepped through, kills resume
        // within 10 s at stage 1.
        Game.Run(8);
        Assert.Equal(killed, (long)Cdm.Ins.AllEnemyCnt);
        Assert.True(LinesOf(TalkDefine.TALK_REINCARNATION, StepTalks()) > 0);
        Assert.True(Game.RunUntil(() => Cdm.Ins.AllEnemyCnt > killed, 10));
        Assert.Equal("1", Game.Text(Top + "StageNo"));
    }

    // ---- Drop rules ----

    static void BossOf20()
    {
        // Stage 20 with EnemuCnt 4 builds the boss, so the chest opened next is a boss chest.
        Cdm.Ins.StageNo = 20;
        Cdm.Ins.EnemuCnt = 4;
        EnemyManager.Ins.InitEnemy();
    }

    [Fact]
    public void BossChestGivesEverythingButEquipmentWhenTheBagIsFull()
    {
        StartMain();
        BossOf20();
        long gold = Cdm.Ins.Gold, stone = Cdm.Ins.BraveStone, diamond = Cdm.Ins.Diamond, cave = Cdm.Ins.CaveStone;
        int bag = EquipmentManager.Ins.GetEqList().Count;
        // The checks below read the result's slots 0, 3 and 4 as the gold text, the equipment name
        // and the cave stone count.
        var got = Gm.Ins.OpenDropTreasure();
        // Gold is the stage's 200 (plus or minus 10 %) times 5 times 10 for a boss.
        Assert.InRange(Cdm.Ins.Gold - gold, 9000, 11000);
        Assert.Equal(NumCvt.Long2String(Cdm.Ins.Gold - gold), got[0]);
        Assert.Equal(new[] { stone + 1, diamond + 1 }, new long[] { Cdm.Ins.BraveStone, Cdm.Ins.Diamond });
        Assert.Equal(bag + 1, EquipmentManager.Ins.GetEqList().Count);
        Assert.Equal(EquipmentManager.Ins.GetEqList().Last().Name, got[3]);
        Assert.Equal(cave + (got[4] == "1" ? 1 : 0), (long)Cdm.Ins.CaveStone);

        // Fills the bag until CanGetEq is false; the next chest then gives an empty equipment slot
        // and no new item, yet still a diamond, diamond + 2 after two chests.
        while (EquipmentManager.Ins.CanGetEq()) { EquipmentManager.Ins.CreateEquipment(1, false, 0); }
        bag = EquipmentManager.Ins.GetEqList().Count;
        got = Gm.Ins.OpenDropTreasure();
        Assert.Equal("", got[3]);
        Assert.Equal(bag, EquipmentManager.Ins.GetEqList().Count);
        Assert.Equal(diamond + 2, (long)Cdm.Ins.Diamond);
    }

    static int RateOf(string name)
    {
        // The first rarity from 1 to 10 whose base ids include an equipment of that name; First
        // throws if none does.
        return Enumerable.Range(1, 10).First(r => EquipmentBaseDefine.Ins.GetBaseIds(r).Any(id => EquipmentBaseDefine.Ins.Get(id).Name == name));
    }

    [Fact]
    public void AutoDismantleRemovesDroppedEquipmentAtOrUnderTheRarityOnlyWhenOn()
    {
        StartMain();
        BossOf20();
        // Rate 10 and option 3 are set with AutoDismantleRun still off, so the drop must stay in
        // the bag.
        Cdm.Ins.AutoDismantleRate = 10;
        Cdm.Ins.AutoDismantleOption = 3;
        int bag = EquipmentManager.Ins.GetEqList().Count;
        Gm.Ins.OpenDropTreasure();
        Assert.Equal(bag + 1, EquipmentManager.Ins.GetEqList().Count);

        Cdm.Ins.AutoDismantleRun = true;
        long stone = Cdm.Ins.BraveStone;
        // With it on, the drop is dismantled: the bag count is unchanged and brave stones rise by
        // more than the chest's one.
        var got = Gm.Ins.OpenDropTreasure();
        Assert.Equal(bag + 1, EquipmentManager.Ins.GetEqList().Count);
        Assert.True(Cdm.Ins.BraveStone > stone + 1, "dismantling gives brave stones for " + got[3]);

        // Drops at stage 20 are of rarity 1 or 2; only rarity 1 goes.
        Cdm.Ins.AutoDismantleRate = 1;
        got = Gm.Ins.OpenDropTreasure();
        // The bag grows only when the drop's rarity is above 1: a rarity-2 drop stays (bag + 2), a
        // rarity-1 drop is dismantled (bag + 1).
        Assert.Equal(RateOf(got[3]) > 1, EquipmentManager.Ins.GetEqList().Count == bag + 2);
    }

    // ---- Potion rules ----

    [Fact]
    public void HealPotionRestoresHalfTheHpThenCoolsDownForThirtySeconds()
    {
        StartMain();
        Assert.True(Game.RunUntil(() => Game.Find(PopUp + "Button") != null, 3));
        // 100 - 90 = 10 HP; the potion adds half of 100, giving 60.
        CharaManager.Ins.Chara.SetHp(-90);
        Click(Top + "PotionHeal/Image");
        Assert.Equal(60L, (long)CharaManager.Ins.Chara.Hp);
        Game.Run(0.2f);
        // Within the cooldown the click returns non-null and the timer reads 28 to 30 s; after
        // Pass(30) the timer hides and the potion fills HP to the maximum 100.
        Assert.NotNull(Game.Click(Top + "PotionHeal/Image"));
        Assert.InRange(int.Parse(Game.Text(Top + "PotionHeal/Time")), 28, 30);
        Pass(30);
        Shown(Top + "PotionHeal/Time", false);
        Click(Top + "PotionHeal/Image");
        Assert.Equal(100L, (long)CharaManager.Ins.Chara.Hp);
    }

    [Fact]
    public void DamagePotionFromTheStage20PopUpTriplesAtkAndIsAppliedAgainAfterARestart()
    {
        ShowedTalks(0);
        Cdm.Ins.StageNo = 20;
        StrongHero();
        StartMain();
        Assert.True(LinesOf(TalkDefine.TALK_20BOSS, StepTalks()) > 0);
        long atk = CharaManager.Ins.Chara.Atk;
        // A null Game.Click result here goes with Atk tripling at once.
        Assert.Null(Game.Click(Top + "PotionDmg/Image"));
        Assert.Equal(atk * 3, CharaManager.Ins.Chara.Atk);

        Restart();
        // After Restart the offset puts 20 s since the potion was drunk; the effect is applied
        // again on loading and ends after Pass(30).
        UnbiasedTime.Instance.Offset = TimeSpan.FromSeconds(20);
        StartTo("Main");
        Game.Run(0.2f);
        Shown(Top + "PotionDmg/Image");
        Assert.Equal(atk * 3, CharaManager.Ins.Chara.Atk);
        Pass(30);
        Assert.Equal(atk, CharaManager.Ins.Chara.Atk);
    }
}

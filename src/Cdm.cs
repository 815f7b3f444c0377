/*
 * Holds the player's persistent game state as a lazily created singleton: currencies, counters,
 * stage progress, completion flags and auto-dismantle settings. The constructor loads each value
 * from SaveDataCtrl with a default, and generates a random 15-character game ID when none is
 * stored. Property setters write through to SaveDataCtrl immediately, so every assignment
 * persists. Gold, BraveStone, Diamond, EqMagicScroll, CaveStone and EnemuCnt go through SetData,
 * which also grows a matching lifetime total by any increase; those totals have no public setters.
 * DestroyIns drops the instance, so the next Ins access reloads everything from saved data.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public class Cdm {
    /// <summary>
    /// 10800; CanReview becomes true only once PlayTime exceeds this and no review has been
    /// completed.
    /// </summary>
    private const int REVIEW_TIME = 3 * 60 * 60;

    public const int REVIEW_DIAMOND = 200;

    public const int RECODE_TWEET_DIAMOND = 30;

    /// <summary>
    /// Keys for SaveDataCtrl; each property reads and writes its value under one of these strings,
    /// so renaming a string makes the constructor fall back to the default instead of the
    /// previously saved value.
    /// </summary>
    private const string SAVE_ID = "SAVE_ID";

    private const string SAVE_COMP_PROLOGUE = "SAVE_COMP_PROLOGUE";

    private const string SAVE_COMP_REVIEW = "SAVE_COMP_REVIEW";

    private const string SAVE_COMP_IOS_GIFT = "SAVE_COMP_IOS_GIFT";

    private const string SAVE_GOLD = "SAVE_GOLD";

    private const string SAVE_WORLD_STONE = "SAVE_WORLD_STONE";

    // ダンジョン再生の石
    private const string SAVE_REMOVAL_STONE = "SAVE_REMOVAL_STONE";

    private const string SAVE_CAVE_STONE = "SAVE_CAVE_STONE";

    private const string SAVE_DIAMOND = "SAVE_DIAMOND";

    private const string SAVE_EQ_MAGIC_SCROLL = "SAVE_EQ_MAGIC_SCROLL";

    private const string SAVE_ENEMY_CNT = "SAVE_ENEMY_CNT";


    /// <summary>
    /// Keys for the lifetime totals, kept separate from the keys of the current balances they
    /// accompany.
    /// </summary>
    private const string SAVE_ALL_GOLD = "SAVE_ALL_GOLD";

    private const string SAVE_ALL_WORLD_STONE = "SAVE_ALL_WORLD_STONE";

    private const string SAVE_ALL_DIAMOND = "SAVE_ALL_DIAMOND";

    private const string SAVE_ALL_EQ_MAGIC_SCROLL = "SAVE_ALL_EQ_MAGIC_SCROLL";

    private const string SAVE_ALL_CAVE_STONE = "SAVE_ALL_CAVE_STONE";

    private const string SAVE_ALL_ENEMY_CNT = "SAVE_ALL_ENEMY_CNT";

    private const string SAVE_ALL_DIE_CNT = "SAVE_ALL_DIE_CNT";

    private const string SAVE_ALL_GET_TREASURE = "SAVE_ALL_GET_TREASURE";

    private const string SAVE_ALL_GET_EQ = "SAVE_ALL_GET_EQ";

    private const string SAVE_ALL_LV_UP_EQ = "SAVE_ALL_LV_UP_EQ";



    private const string SAVE_ALL_SHOW_MOVIE = "SAVE_ALL_SHOW_MOVIE";



    // ステージ番号
    private const string SAVE_STAGE_NO = "SAVE_STAGE_NO";

    // 最大ステージ番号
    private const string SAVE_MAX_STAGE_NO = "SAVE_MAX_STAGE_NO";

    // 転生回数
    private const string SAVE_REINCARNATION_CNT = "SAVE_REINCARNATION_CNT";

    // プレイ時間
    private const string SAVE_PLAY_TIME = "SAVE_PLAY_TIME";


    // 広告削除
    private const string SAVE_DEL_ASD = "SAVE_DEL_ASD";

    // 自動分解スイッチ
    private const string SAVE_AUTO_DISMANTLE_RUN = "SAVE_AUTO_DISMANTLE_RUN";

    // 自動分解レア度
    private const string SAVE_AUTO_DISMANTLE_RATE = "SAVE_AUTO_DISMANTLE_RATE";
    
    // 自動分解対象
    private const string SAVE_AUTO_DISMANTLE_OPTION = "SAVE_AUTO_DISMANTLE_OPTION";

    // Debug
    public bool DebugFlag = false;



    /// <summary>
    /// Currency and counter fields use ObscuredLong and ObscuredInt from CodeStage.AntiCheat, which
    /// convert implicitly to and from long and int, as the arithmetic in SetData relies on.
    /// </summary>
    private ObscuredLong gold = 0L;

    private ObscuredLong worldStone = 0L;

    private ObscuredLong diamond = 0L;

    // ダンジョン再生のスクロール
    private ObscuredLong removalStone = 0L;

    private ObscuredLong caveStone = 0L;

    private ObscuredLong eqMagicScroll = 0L;

    private ObscuredLong enemyCnt = 0L;


    /// <summary>
    /// Lifetime totals paired with the balances above; SetData only ever adds to them, so spending
    /// never lowers them.
    /// </summary>
    private ObscuredLong allGold = 0L;

    private ObscuredLong allWorldStone = 0L;

    private ObscuredLong allDiamond = 0L;

    private ObscuredLong allEqMagicScroll = 0L;

    private ObscuredLong allCaveStone = 0L;

    private ObscuredLong allEnemyCnt = 0L;

    private ObscuredLong allDieCnt = 0L;



    // ステージ番号
    private ObscuredInt stageNo = 1;

    // 最大ステージ番号
    private ObscuredInt maxStageNo = 1;

    // プレイ時間
    private ObscuredInt playTime = 0;

    // 転生回数
    private ObscuredInt reincarnationCnt = 0;


    /// <summary>
    /// Counters without a current-balance counterpart; their setters store and save whatever value
    /// is assigned.
    /// </summary>
    private ObscuredLong allGetTreasure = 0L;

    private ObscuredLong allGetEq = 0L;

    private ObscuredLong allLvUpEq = 0L;



    private ObscuredLong allShowMovie = 0L;



    // 広告削除
    private ObscuredBool isDelAds = false;

    // 自動分解スイッチ
    private ObscuredBool autoDismantleRun = false;

    // 自動分解レア度
    private ObscuredInt autoDismantleRate = 1;

    // 自動分解対象
    private ObscuredInt autoDismantleOption = 1;

    private static Cdm instance;

    private Cdm() {
        // ユーザー情報
        GameId = SaveDataCtrl.GetString (SAVE_ID, String.Empty);
        // Completion flags default to false, so with no saved data the prologue, review and iOS
        // gift all start pending.
        CompPrologue = SaveDataCtrl.GetBool (SAVE_COMP_PROLOGUE, false);
        CompReview = SaveDataCtrl.GetBool (SAVE_COMP_REVIEW, false);
        CompIosGift = SaveDataCtrl.GetBool (SAVE_COMP_IOS_GIFT, false);
        gold = SaveDataCtrl.GetLong (SAVE_GOLD, 0);
        worldStone = SaveDataCtrl.GetLong (SAVE_WORLD_STONE, 0);
        diamond = SaveDataCtrl.GetLong (SAVE_DIAMOND, 0);
        removalStone = SaveDataCtrl.GetLong (SAVE_REMOVAL_STONE, 0);
        caveStone = SaveDataCtrl.GetLong (SAVE_CAVE_STONE, 0);
        eqMagicScroll = SaveDataCtrl.GetLong (SAVE_EQ_MAGIC_SCROLL, 0);
        enemyCnt = SaveDataCtrl.GetLong (SAVE_ENEMY_CNT, 0);
        reincarnationCnt = SaveDataCtrl.GetInt (SAVE_REINCARNATION_CNT, 0);
        playTime = SaveDataCtrl.GetInt (SAVE_PLAY_TIME, 0);

        allGold = SaveDataCtrl.GetLong (SAVE_ALL_GOLD, 0);
        allWorldStone = SaveDataCtrl.GetLong (SAVE_ALL_WORLD_STONE, 0);
        allDiamond = SaveDataCtrl.GetLong (SAVE_ALL_DIAMOND, 0);
        allCaveStone = SaveDataCtrl.GetLong (SAVE_ALL_CAVE_STONE, 0);
        allEqMagicScroll = SaveDataCtrl.GetLong (SAVE_ALL_EQ_MAGIC_SCROLL, 0);
        allEnemyCnt = SaveDataCtrl.GetLong (SAVE_ALL_ENEMY_CNT, 0);
        allGetTreasure = SaveDataCtrl.GetLong (SAVE_ALL_GET_TREASURE, 0);
        allGetEq = SaveDataCtrl.GetLong (SAVE_ALL_GET_EQ, 0);
        allLvUpEq = SaveDataCtrl.GetLong (SAVE_ALL_LV_UP_EQ, 0);
        allShowMovie = SaveDataCtrl.GetLong (SAVE_ALL_SHOW_MOVIE, 0);

        isDelAds = SaveDataCtrl.GetBool (SAVE_DEL_ASD, false);
        allDieCnt = SaveDataCtrl.GetLong (SAVE_ALL_DIE_CNT, 0);
        stageNo = SaveDataCtrl.GetInt (SAVE_STAGE_NO, 1);
        maxStageNo = SaveDataCtrl.GetInt (SAVE_MAX_STAGE_NO, 0);
        autoDismantleRun = SaveDataCtrl.GetBool (SAVE_AUTO_DISMANTLE_RUN, false);
        // Assigned through the properties rather than the fields, so these two loaded values are
        // written straight back to SaveDataCtrl during construction.
        AutoDismantleRate = SaveDataCtrl.GetInt (SAVE_AUTO_DISMANTLE_RATE, 1);
        AutoDismantleOption = SaveDataCtrl.GetInt (SAVE_AUTO_DISMANTLE_OPTION, 0);

        // ゲームIDを取得できなかった場合は新規にセットする
        if (GameId == String.Empty) {
            GameId = RndCtrl.GetString (15);
            SaveDataCtrl.SetString (SAVE_ID, GameId); // ゲームの世界同一性を識別するための情報
        }
    } // ..ctor()

    /// <summary>
    /// Created on first access; the constructor is private, so all state goes through this one
    /// instance until DestroyIns clears it.
    /// </summary>
    public static Cdm Ins {
        get {
            if (instance == null) {
                instance = new Cdm ();
            }

            return instance;
        }
    } // !Ins

    // インスタンスの開放
    public void DestroyIns() {
        // Only the static reference is cleared; saved values remain, so the next Ins builds a
        // fresh instance from them.
        instance = null;
    } // !DestroyIns()
    
    // ゲーム同一性
    public ObscuredString GameId { get; private set; } // ゲームID

    public ObscuredLong Gold {
        get {
            return gold;
        }
        set {
            // Assign the new balance, not a delta: raising gold from 100 to 150 adds 50 to
            // AllGold, while lowering it to 120 leaves AllGold unchanged.
            SetData (SAVE_GOLD, ref gold, SAVE_ALL_GOLD, ref allGold, value);
        }
    } // !Gold

    public ObscuredLong BraveStone {
        get {
            return worldStone;
        }
        set {
            // Backed by the worldStone field and the world-stone keys, despite the property name.
            SetData (SAVE_WORLD_STONE, ref worldStone, SAVE_ALL_WORLD_STONE, ref allWorldStone, value);
        }
    } // !BraveStone

    public ObscuredLong Diamond {
        get {
            return diamond;
        }
        set {
            SetData (SAVE_DIAMOND, ref diamond, SAVE_ALL_DIAMOND, ref allDiamond, value);
        }
    } // !Diamond

    public ObscuredLong EqMagicScroll {
        get {
            return eqMagicScroll;
        }
        set {
            SetData (SAVE_EQ_MAGIC_SCROLL, ref eqMagicScroll, SAVE_ALL_EQ_MAGIC_SCROLL, ref allEqMagicScroll, value);
        }
    } // !EqMagicScroll

    public ObscuredLong CaveStone {
        get {
            return caveStone;
        }
        set {
            SetData (SAVE_CAVE_STONE, ref caveStone, SAVE_ALL_CAVE_STONE, ref allCaveStone, value);
        }
    } // !CaveStone

    public ObscuredLong RemovalStone {
        get {
            return removalStone;
        }
        set {
            // Unlike the other currencies it has no lifetime total; the value is stored and saved
            // exactly as given.
            removalStone = value;
            SaveDataCtrl.SetLong (SAVE_REMOVAL_STONE, removalStone);
        }
    } // !RemovalStone

    public ObscuredLong EnemuCnt {
        get {
            return enemyCnt;
        }
        set {
            // Goes through the same SetData path, so AllEnemyCnt counts only increases of this
            // counter.
            SetData (SAVE_ENEMY_CNT, ref enemyCnt, SAVE_ALL_ENEMY_CNT, ref allEnemyCnt, value);
        }
    } // !EnemuCnt

    // ステージ番号
    public ObscuredInt StageNo {
        get {
            return stageNo;
        }
        set  {
            // Keeps maxStageNo as the highest stage ever set: with a maximum of 5, setting 3 keeps
            // 5 and setting 7 raises it to 7.
            if (maxStageNo < value) { // ステージを進んでステージ番号が変更された時に最大ステージ値を更新
                maxStageNo = value;
            }
            stageNo = value;

            SaveDataCtrl.SetInt (SAVE_STAGE_NO, stageNo);
            // Both values are saved on every change, even when the maximum did not move.
            SaveDataCtrl.SetInt (SAVE_MAX_STAGE_NO, maxStageNo);
        }
    } // !StageNo

    // 転生回数
    public ObscuredInt ReincarnationCnt {
        get {
            return reincarnationCnt;
        }
        set {
            reincarnationCnt = value;
            SaveDataCtrl.SetInt (SAVE_REINCARNATION_CNT, reincarnationCnt);
        }
    } // !ReincarnationCnt

    // プレイ時間
    public ObscuredInt PlayTime {
        get {
            return playTime;
        }
        set {
            // Saved on each assignment; CanReview compares this value against REVIEW_TIME.
            playTime = value;
            SaveDataCtrl.SetInt (SAVE_PLAY_TIME, playTime);
        }
    } // !PlayTime

    // 全ゴールドの取得量
    public ObscuredLong AllGold {
        get {
            return allGold;
        }
    } // !AllGold

    // 全ワールド石の取得
    public ObscuredLong AllWorldStone {
        get {
            return allWorldStone;
        }
    } // !AllWorldStone

    public ObscuredLong AllDiamond {
        get {
            return allDiamond;
        }
    } // !AllDiamond

    // マジックスクロールの入手
    public ObscuredLong AllEqMagicScroll {
        get {
            return allEqMagicScroll;
        }
    } // !AllEqMagicScroll

    // 敵の討伐数
    public ObscuredLong AllEnemyCnt {
        get {
            return allEnemyCnt;
        }
    } // !AllEnemyCnt

    // 最大ステージ番号
    public ObscuredInt MaxStageNo  {
        get {
            return maxStageNo;
        }
        set {
            // Changes only the in-memory value; it reaches SaveDataCtrl the next time StageNo is
            // set.
            maxStageNo = value;
        }
    } // !MaxStageNo

    // 宝箱の取得
    public ObscuredLong AllGetTreasure {
        get {
            return allGetTreasure;
        }
        set {
            // Written directly with no paired total, so callers must pass the new absolute count
            // rather than an increment.
            allGetTreasure = value;
            SaveDataCtrl.SetLong (SAVE_ALL_GET_TREASURE, allGetTreasure);
        }
    } // !AllGetTreasure

    public ObscuredLong AllGetEq {
        get {
            return allGetEq;
        }
        set {
            allGetEq = value;
            SaveDataCtrl.SetLong (SAVE_ALL_GET_EQ, allGetEq);
        }
    } // !AllGetEq

    public ObscuredLong AllLvUpEq {
        get {
            return allLvUpEq;
        }
        set {
            allLvUpEq = value;
            SaveDataCtrl.SetLong (SAVE_ALL_LV_UP_EQ, allLvUpEq);
        }
    } // !AllLvUpEq

    // 広告の表示回数
    public ObscuredLong AllShowMovie {
        get {
            return allShowMovie;
        }
        set {
            allShowMovie = value;
            SaveDataCtrl.SetLong (SAVE_ALL_SHOW_MOVIE, allShowMovie);
        }
    } // !AllShowMovie

    // 広告削除
    public ObscuredBool IsDelAds {
        get {
            return isDelAds;
        }
        set {
            // Saved immediately under its own key; the constructor restores it with a false
            // default.
            isDelAds = value;
            SaveDataCtrl.SetBool (SAVE_DEL_ASD, isDelAds);
        }
    } // !IsDelAds

    // 死亡回数
    public ObscuredLong AllDieCnt {
        get {
            return allDieCnt;
        }
        set {
            allDieCnt = value;
            SaveDataCtrl.SetLong (SAVE_ALL_DIE_CNT, allDieCnt);
        }
    } // !AllDieCnt

    // 自動分解スイッチ
    public ObscuredBool AutoDismantleRun {
        get {
            return autoDismantleRun;
        }    
        set {
            autoDismantleRun = value;
            SaveDataCtrl.SetBool (SAVE_AUTO_DISMANTLE_RUN, autoDismantleRun);
        }
    } // !AutoDismantleRun

    // 自動分解レア度
    public ObscuredInt AutoDismantleRate {
        get {
            return autoDismantleRate;
        }
        set {
            // Like the other settings, saved on every assignment, including the one made during
            // construction.
            autoDismantleRate = value;
            SaveDataCtrl.SetLong (SAVE_AUTO_DISMANTLE_RATE, autoDismantleRate);
        }
    } // !AutoDismantleRate

    // 自動分解対象
    public ObscuredInt AutoDismantleOption {
        get {
            return autoDismantleOption;
        }
        set {
            autoDismantleOption = value;
            SaveDataCtrl.SetLong (SAVE_AUTO_DISMANTLE_OPTION, autoDismantleOption);
        }
    } // !AutoDismantleOption

    // プロローグ終了フラグ
    public bool CompPrologue { get; private set; }

    // レビュー終了フラグ
    public bool CompReview { get; private set; }

    // IosGift終了フラグ
    public bool CompIosGift { get; private set; }

    // ツイート記録日時
    public DateTime RecodeTweetTime { get; set; }

    // チートの使用回数
    public ObscuredLong UseCheatCount { get; set; }



    // レビューの表示が可能か？
    public bool CanReview {
        get {
            // Both conditions must hold: once CompleteReview has run, this stays false regardless
            // of PlayTime.
            return (!CompReview && (REVIEW_TIME < PlayTime));
        }
    } // !CanReview

    // レビュー終了処理
    public void CompleteReview() {
        // The flag's setter is private, so this method is the way it becomes true, and it is saved
        // at once.
        CompReview = true;
        SaveDataCtrl.SetBool (SAVE_COMP_REVIEW, CompReview);
    } // !CompleteReview()

    // プロローグ終了処理
    public void CompletePrologue() {
        // Sets and saves the flag; calling it again simply rewrites true.
        CompPrologue = true;
        SaveDataCtrl.SetBool (SAVE_COMP_PROLOGUE, CompPrologue);
    } // !CompletePrologue()

    // IosGift終了処理
    public void CompleteIosGift() {
        CompIosGift = true;
        SaveDataCtrl.SetBool (SAVE_COMP_IOS_GIFT, CompIosGift);
    } // !CompleteIosGift()

    // セット
    private void SetData (string baseKey, ref ObscuredLong baseVal, string allKey, ref ObscuredLong allVal, long val) {
        // Increase over the current value: with a base of 100, setting 150 gives 50, which is
        // added to the total, while setting 80 gives -20, which is skipped.
        long getVal = val - baseVal; // 今回の獲得分
        if (0 < getVal) {
            allVal += getVal;
        }
        // The base takes the new value whatever the sign of the change, and both keys are saved on
        // every call, even when the total did not change.
        baseVal = val;
        SaveDataCtrl.SetLong (baseKey, baseVal);
        SaveDataCtrl.SetLong (allKey, allVal);
    } // !SetData()
} // !Cdm

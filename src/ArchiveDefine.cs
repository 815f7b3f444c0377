/*
 * Defines the achievement IDs and their tier thresholds, and the item class that tracks progress
 * through them. Each ArchiveItem holds an ascending array of required values indexed by its Count,
 * which comes from the base Item. The last entry is 0, so the array has one more slot than there
 * are claimable tiers. Count selects the current threshold, the star string and the diamond reward
 * for the next claim.
 */
using System.Collections.Generic;

/// <summary>
/// 実績の定義
/// </summary>
public class ArchiveDefine
{
    //-----变量-----

    /// <summary>敵撃破数</summary>
    public const int ENEMY_COUNT = 1;

    /// <summary>転生回数</summary>
    public const int REINCARNATION = 2;

    /// <summary>ゴールド獲得数</summary>
    public const int GET_GOLD = 3;

    /// <summary>宝箱獲得数</summary>
    public const int GET_TREASURE = 4;

    /// <summary>装備獲得数</summary>
    public const int GET_EQ = 5;

    /// <summary>武器強化回数</summary>
    public const int LV_UP_EQ = 6;

    /// <summary>最大ステージ</summary>
    public const int MAX_STAGE = 7;

    /// <summary>プレイ時間</summary>
    public const int PLAY_TIME = 8;

    /// <summary>動画視聴数</summary>
    public const int SHOW_MOVIE = 9;

    //-----公共-----

    /// <summary>
    /// 実績の定義
    /// 実績追加時
    /// ・変数を追加して連番IDを設定する
    /// ・ArchiveManager.GetValue()に追加
    /// </summary>
    /// <returns>実績Itemのリスト</returns>
    public static List<ArchiveItem> Get()
    {
        // Builds new items on every call, so each caller owns its own Count state.
        List<ArchiveItem> itemList = new List<ArchiveItem>();
        // There are eleven values: ten tier thresholds followed by a trailing 0. This layout gives
        // MaxGetCount 10, and NeedValue stays in range once every tier is claimed.
        itemList.Add(new ArchiveItem(ENEMY_COUNT, "てきとうばつ", ImgCtrl.IconTypes.Enemy,
            new long[] { 50, 250, 750, 2200, 3500, 6100, 10000, 16000, 40000, 100000, 0 }));
        itemList.Add(new ArchiveItem(REINCARNATION, "てんせい", ImgCtrl.IconTypes.Reincarnation,
            new long[] { 1, 5, 15, 30, 50, 75, 100, 200, 500, 1000, 0 }));
        // Several of these thresholds exceed the int range, which is why the arrays are long[].
        itemList.Add(new ArchiveItem(GET_GOLD, "ゴールド", ImgCtrl.IconTypes.GoldUp,
            new long[] { 500, 80000, 700000, 6000000, 50000000, 400000000, 3000000000, 20000000000, 100000000000, 10000000000000, 0 }));
        itemList.Add(new ArchiveItem(GET_TREASURE, "ドロップかくとく", ImgCtrl.IconTypes.DropTreasure,
            new long[] { 10, 80, 160, 290, 530, 840, 1300, 2000, 3500, 10000, 0 }));
        itemList.Add(new ArchiveItem(GET_EQ, "そうびかくとく", ImgCtrl.IconTypes.GetEq,
            new long[] { 5, 20, 40, 70, 130, 210, 650, 1300, 2100, 5000, 0 }));
        itemList.Add(new ArchiveItem(LV_UP_EQ, "そうびきょうか", ImgCtrl.IconTypes.Hammer,
            new long[] { 5, 15, 35, 70, 150, 230, 400, 730, 1000, 3000, 0 }));
        itemList.Add(new ArchiveItem(MAX_STAGE, "さいだいステージ", ImgCtrl.IconTypes.Stage,
            new long[] { 20, 50, 100, 200, 300, 500, 700, 900, 1000, 2000, 0 }));
        itemList.Add(new ArchiveItem(PLAY_TIME, "プレイじかん", ImgCtrl.IconTypes.PlayTime,
            new long[] { 600, 1800, 3600, 7200, 36000, 86400, 172800, 259200, 432000, 864000, 0 }));
        itemList.Add(new ArchiveItem(SHOW_MOVIE, "どうがさいせい", ImgCtrl.IconTypes.Ads,
            new long[] { 5, 10, 20, 30, 40, 50, 60, 70, 80, 100, 0 }));
        return itemList;
    }
}

/// <summary>
/// 実績Item
/// </summary>
public class ArchiveItem : Item
{
    //-----变量-----

    /// <summary>段階ごとの必要数</summary>
    private long[] needValue;

    //-----系统-----

    /// <summary>
    /// コンストラクタ
    /// </summary>
    public ArchiveItem(int id, string name, ImgCtrl.IconTypes iType, long[] needValue)
        : base(id, name, "", iType)
    {
        // Keeps the caller's array reference as passed.
        this.needValue = needValue;
    }

    //-----物件-----

    /// <summary>
    /// 最大取得数
    /// </summary>
    public int MaxGetCount
    {
        // An array of 11 entries gives 10 claimable tiers. ArchiveManager.CanGet refuses a claim
        // once Count reaches this value.
        get { return needValue.Length - 1; }
    }

    /// <summary>
    /// 必要数
    /// </summary>
    public long NeedValue
    {
        // Count indexes the array directly. For enemy kills, Count 0 needs 50 and Count 10 returns
        // the trailing 0. A Count above 10 would index past the end and throw.
        get { return this.needValue[this.Count]; }
    }

    /// <summary>
    /// 取得数文字列
    /// </summary>
    public string CountString
    {
        get
        {
            string countString = string.Empty;
            // Shows one filled star per claimed tier out of ten.
            if (this.Count == 0)
            {
                countString = "☆☆☆☆☆☆☆☆☆☆";
            }
            else if (this.Count == 1)
            {
                countString = "★☆☆☆☆☆☆☆☆☆";
            }
            else if (this.Count == 2)
            {
                countString = "★★☆☆☆☆☆☆☆☆";
            }
            else if (this.Count == 3)
            {
                countString = "★★★☆☆☆☆☆☆☆";
            }
            else if (this.Count == 4)
            {
                countString = "★★★★☆☆☆☆☆☆";
            }
            else if (this.Count == 5)
            {
                countString = "★★★★★☆☆☆☆☆";
            }
            else if (this.Count == 6)
            {
                countString = "★★★★★★☆☆☆☆";
            }
            else if (this.Count == 7)
            {
                countString = "★★★★★★★☆☆☆";
            }
            else if (this.Count == 8)
            {
                countString = "★★★★★★★★☆☆";
            }
            else if (this.Count == 9)
            {
                countString = "★★★★★★★★★☆";
            }
            else if (this.Count == 10)
            {
                countString = "★★★★★★★★★★";
            }
            else
            {
                // A Count outside 0–10 is logged, and the property returns an empty string.
                UnityEngine.Debug.Log("未実装:" + this.Count);
            }
            return countString;
        }
    }

    /// <summary>
    /// ダイヤ
    /// </summary>
    public int Diamond
    {
        // The reward for the next tier grows with progress: Count 0 pays 10 and Count 9 pays 100.
        get { return (this.Count + 1) * 10; }
    }
}

/*
 * Holds achievement progress as a lazily created singleton. The constructor takes the item list
 * from ArchiveDefine and restores each item's Count from a saved string of "id,count;" pairs.
 * GetValue maps an achievement ID to its running total in Cdm. CanGet compares that total with the
 * item's current threshold. Get pays diamonds for a claimable tier, records it through SetCount
 * and saves the whole list again.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

/// <summary>
/// 実績データ
/// </summary>
public class ArchiveManager
{
    //-----变量-----

    /// <summary>区切り文字</summary>
    private const char SD = ';';

    /// <summary>保存キー</summary>
    private const string SAVE_AM_DATA = "SAVE_AM_DATA";

    /// <summary>唯一的实例</summary>
    private static ArchiveManager instance;

    /// <summary>保存形式</summary>
    private string saveFormat = "{0},{1}"; // id,value

    //-----系统-----

    /// <summary>
    /// コンストラクタ
    /// </summary>
    private ArchiveManager()
    {
        this.ItemList = ArchiveDefine.Get();

        // An empty string means no saved data, so every Count keeps its initial value.
        string data = SaveDataCtrl.GetString(SAVE_AM_DATA, string.Empty);
        if (data != string.Empty)
        {
            string[] datas = data.Split(SD);
            // Save writes SD after every entry, so Split yields an empty final element, which is
            // skipped. For example, "1,2;2,0;" splits into "1,2", "2,0" and "".
            for (int i = 0; i < datas.Length - 1; i++)
            {
                string d = datas[i];
                string[] ds = d.Split(',');
                // IDs with no matching item are ignored; text that is not a number makes int.Parse
                // throw.
                ArchiveItem item = this.GetItem(int.Parse(ds[0]));
                if (item != null)
                {
                    item.SetCount(int.Parse(ds[1]));
                }
            }
        }
    }

    //-----物件-----

    /// <summary>
    /// インスタンス取得
    /// </summary>
    public static ArchiveManager Ins
    {
        get
        {
            if (instance == null)
            {
                // Creating the instance reads the saved data, so the first access to Ins loads the
                // progress.
                instance = new ArchiveManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// インスタンス破棄
    /// </summary>
    public void DestroyIns()
    {
        // The next access to Ins builds a fresh instance and reloads from storage.
        instance = null;
    }

    /// <summary>
    /// 実績Itemのリスト
    /// </summary>
    public List<ArchiveItem> ItemList { get; private set; }

    //-----公共-----

    /// <summary>
    /// 取得できる実績があるか
    /// </summary>
    /// <returns>取得できる実績があるか</returns>
    public bool CanGetEither()
    {
        // Stops at the first claimable item, which is enough for a yes/no answer.
        bool canGet = false;
        foreach (ArchiveItem item in this.ItemList)
        {
            if (this.CanGet(item.Id))
            {
                canGet = true;
                break;
            }
        }
        return canGet;
    }

    /// <summary>
    /// 実績取得できるか
    /// </summary>
    /// <returns>取得できるか</returns>
    public bool CanGet(int id)
    {
        ArchiveItem item = this.GetItem(id);
        // Both checks are needed: once Count equals MaxGetCount, NeedValue is 0, which any total
        // meets. An ID with no item gives null here and throws.
        return (item.NeedValue <= this.GetValue(id)) && (item.Count < item.MaxGetCount);
    }

    /// <summary>
    /// 実績を受け取る
    /// </summary>
    public void Get(int id)
    {
        if (this.CanGet(id))
        {
            // The diamond amount is read before SetCount changes Count, so the reward matches the
            // tier being claimed.
            Cdm.Ins.Diamond += this.GetItem(id).Diamond;
            this.GetItem(id).SetCount(1);
            // Saving after each claim writes every item's Count.
            this.Save();
        }
    }

    /// <summary>
    /// 達成状況
    /// </summary>
    /// <param name="id">id</param>
    /// <returns>達成状況の文字列</returns>
    public string GetValueString(int id)
    {
        string str = string.Empty;
        // Play time is formatted with Time2String, and every other achievement with Long2String.
        if (id == ArchiveDefine.PLAY_TIME)
        {
            str = NumCvt.Time2String(this.GetValue(id)) + "/" + NumCvt.Time2String(this.GetItem(id).NeedValue);
        }
        else
        {
            str = NumCvt.Long2String(this.GetValue(id)) + "/" + NumCvt.Long2String(this.GetItem(id).NeedValue);
        }
        return str;
    }

    /// <summary>
    /// 実績Itemを取得
    /// </summary>
    /// <param name="id">id</param>
    /// <returns>実績Item</returns>
    public ArchiveItem GetItem(int id)
    {
        // Returns null when no item has the ID.
        return this.ItemList.FirstOrDefault(ai => ai.Id == id);
    }

    //-----私人-----

    /// <summary>
    /// 達成数取得
    /// </summary>
    /// <param name="id">id</param>
    /// <returns>達成数</returns>
    private long GetValue(int id)
    {
        // An unknown ID is logged and yields 0.
        long value = 0;
        if (id == ArchiveDefine.ENEMY_COUNT)
        {
            value = Cdm.Ins.AllEnemyCnt;
        }
        else if (id == ArchiveDefine.REINCARNATION)
        {
            value = Cdm.Ins.ReincarnationCnt;
        }
        else if (id == ArchiveDefine.GET_GOLD)
        {
            value = Cdm.Ins.AllGold;
        }
        else if (id == ArchiveDefine.GET_TREASURE)
        {
            value = Cdm.Ins.AllGetTreasure;
        }
        else if (id == ArchiveDefine.GET_EQ)
        {
            value = Cdm.Ins.AllGetEq;
        }
        else if (id == ArchiveDefine.LV_UP_EQ)
        {
            value = Cdm.Ins.AllLvUpEq;
        }
        else if (id == ArchiveDefine.MAX_STAGE)
        {
            value = Cdm.Ins.MaxStageNo;
        }
        else if (id == ArchiveDefine.PLAY_TIME)
        {
            value = Cdm.Ins.PlayTime;
        }
        else if (id == ArchiveDefine.SHOW_MOVIE)
        {
            value = Cdm.Ins.AllShowMovie;
        }
        else
        {
            UnityEngine.Debug.Log("未実装:" + id);
        }
        return value;
    }

    /// <summary>
    /// ファイルに保存
    /// </summary>
    private void Save()
    {
        string data = string.Empty;
        foreach (ArchiveItem item in this.ItemList)
        {
            // Each entry ends with SD, which produces the trailing empty element the constructor
            // skips.
            data += string.Format(this.saveFormat, item.Id.ToString(), item.Count.ToString()) + SD;
        }
        SaveDataCtrl.SetString(SAVE_AM_DATA, data);
    }
}

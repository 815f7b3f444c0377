/*
 * Decides and performs equipment draws for two tiers, Rare and SRare, paid with Diamonds or login
 * coins. CanGet reports whether the player has inventory room and enough of the chosen currency.
 * Open rolls a rank from the tier's weight table and an option count, deducts the cost and creates
 * the equipment. Open makes no checks of its own, so callers are expected to call CanGet first.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
/// <summary>
/// ガチャ管理
/// </summary>
public class GachaManager
{
    // インスタンス
    private static GachaManager instance;

    // レアガチャの確率
    private int[] rareGachaWeight = new int[9] {
        0,
        0,
        0,
        20,
        55,
        20,
        5,
        0,
        0
    };
    // SRガチャの確率
    private int[] sRareGachaWeight = new int[9] {
        0,
        0,
        0,
        0,
        0,
        0,
        50,
        30,
        20
    };
    // レアで必要なダイヤ数
    private const int RARE_NEED_DIAMOND = 200;
    // SRで必要なダイヤ数
    private const int SRARE_NEED_DIAMOND = 600;
    // SRで必要なLoginCoin数
    private const int SRARE_NEED_LOGINCOIN = 2;
    // レアで必要なLoginCoin数
    private const int RARE_NEED_LOGINCOIN = 5;

    /// <summary>
    /// GachaTypes
    /// </summary>
    public enum Types
    {
        // レア装備
        Rare,
        // SR装備
        SRare,
    }

    /// <summary>
    /// Currency that pays for a draw: Rare costs 200 Diamonds or 5 LoginCoin, and SRare costs 600
    /// Diamonds or 2 LoginCoin.
    /// </summary>
    public enum NeedItem
    {
        //ダイヤ
        Diamond,
        //ログインコイン
        LoginCoin,
    }
    /// <summary>
    /// コンストラクタ
    /// </summary>
    private GachaManager()
    {
    }
    /// <summary>
    /// インスタンス
    /// </summary>
    public static GachaManager Ins
    {
        get
        {
            // Created on first access; DestroyIns clears it so the next access makes a new one.
            if (GachaManager.instance == null)
            {
                GachaManager.instance = new GachaManager();
            }
            return GachaManager.instance;
        }
    }
    //インスタンス破棄
    public void DestroyIns()
    {
        GachaManager.instance = null;
    }
    /// <summary>
    /// ガチャを引けるかどうか
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public bool CanGet(GachaManager.Types type, GachaManager.NeedItem needItem)
    {
        // Stays false when the inventory is full or the type or currency has no branch, so
        // unhandled combinations cannot be drawn.
        bool isYes = false;
        //装備最大数より、所持数が少ない時
        if (EquipmentManager.Ins.CanGetEq())
        {
            if (needItem == NeedItem.Diamond)
            {
                if (type == Types.SRare)
                {
                    // Example: with 599 Diamonds an SRare draw is refused, while a Rare one
                    // costing 200 is allowed.
                    isYes = SRARE_NEED_DIAMOND <= (long)Cdm.Ins.Diamond;
                }
                else if (type == Types.Rare)
                {
                    isYes = RARE_NEED_DIAMOND <= (long)Cdm.Ins.Diamond;
                }
                else
                {
                    Debug.Log("未実装:" + type.ToString());
                }
            }
            else if (needItem == NeedItem.LoginCoin)
            {
                if (type == Types.SRare)
                {
                    isYes = SRARE_NEED_LOGINCOIN <= (int)LoginManager.Ins.LoginCoin;
                }
                else if (type == Types.Rare)
                {
                    isYes = RARE_NEED_LOGINCOIN <= (int)LoginManager.Ins.LoginCoin;
                }
                else
                {
                    Debug.Log("未実装:" + type.ToString());
                }
            }
            else
            {
                Debug.Log("未実装:" + needItem.ToString());
            }
        }
        return isYes;
    }
    /// <summary>
    /// 引く
    /// </summary>
    /// <param name="type"></param>
    /// <returns></returns>
    public Equipment Open(GachaManager.Types type, GachaManager.NeedItem needItem, EquipmentBase.Types eqType)
    {
        Equipment eq;
        // Defaults if the type matches no branch: rank 1 and no options. In the branches, the
        // weighted index becomes the rank directly, so Rare yields ranks 3 to 6 weighted
        // 20/55/20/5 out of 100.
        int rate = 1;
        int optionCnt = 0;
        //レアガチャ
        if (type == Types.Rare)
        {
            //指定された重みを適用して、インデックスを取得する
            rate = RndCtrl.GetIndex(this.rareGachaWeight);
            //ランダム値を取得
            optionCnt = 1;
            // Gives 3 options with a 30 percent chance, 2 with 40 percent and 1 with 30 percent.
            float rnd = RndCtrl.GetValue();
            if (rnd < 0.3f)
            {
                optionCnt = 3;

            }
            else if (rnd < 0.7f)
            {
                optionCnt = 2;
            }

            // The cost is deducted here, after the roll, in the currency the caller chose.
            if (needItem == NeedItem.Diamond)
            {
                Cdm.Ins.Diamond -= RARE_NEED_DIAMOND;
            }
            else if (needItem == NeedItem.LoginCoin)
            {
                LoginManager.Ins.LoginCoin -= RARE_NEED_LOGINCOIN;
            }
            else
            {
                Debug.Log("未実装:" + needItem.ToString());
            }
        }
        else if (type == Types.SRare)
        {
            // SRare draws only rates 6 to 8, split 50/30/20, and always with 3 options.
            rate = RndCtrl.GetIndex(sRareGachaWeight);
            optionCnt = 3;
            //ダイヤを減らして

            if (needItem == NeedItem.Diamond)
            {
                Cdm.Ins.Diamond -= SRARE_NEED_DIAMOND;
            }
            else
            {
                Debug.Log("未実装:" + needItem.ToString());
            }
        }
        else
        {
            Debug.Log("未実装:" + type.ToString());
        }
        //装備指定がなければランダムで作る
        if (eqType == EquipmentBase.Types.None)
        {
            // Every draw is created with the gacha flag set, which FusionWindow later counts;
            // eqType None leaves the type to CreateEquipment.
            eq = EquipmentManager.Ins.CreateEquipment(rate, true, optionCnt);
        }
        else
        {
            eq = EquipmentManager.Ins.CreateEquipment(rate, eqType, true, optionCnt);
        }
        return eq;
    }
}

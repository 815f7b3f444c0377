/*
 * Owns the shop's state. A lazily created single instance holds the catalogue from
 * ExchangeDefine.Get, restores each offer's count from one saved string and processes purchases.
 * Exchange checks CanExchange, grants the effect by id, takes the price from BraveStone or
 * LoginCoin, updates the count, refreshes the character status and saves. The save string is
 * "id,count;" repeated for every offer and is rewritten whole on each purchase.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class ExchangeManager
{
    private ExchangeManager()
    {
        ItemList = ExchangeDefine.Get();

        // An empty or absent save leaves every offer at its initial count.
        var str = SaveDataCtrl.GetString(SAVE_EM_DATA, string.Empty);
        if (str != string.Empty)
        {
            var datas = str.Split(SD);

            // Save ends every entry with ';', so the last split piece is empty and the loop stops
            // before it. A non-numeric field makes int.Parse throw, and ids no longer in the
            // catalogue are skipped.
            for (int i = 0; i < datas.Length - 1; i++)
            {
                var data = datas[i].Split(',');
                var item = GetItem(int.Parse(data[0]));
                if (item != null)
                {
                    item.SetCount(int.Parse(data[1]));
                }
            }
        }
    }

    public static ExchangeManager Ins
    {
        get
        {
            if (instance == null)
            {
                instance = new ExchangeManager();
            }
            return instance;
        }
    }

    /// <summary>
    /// Dropping the instance makes the next Ins call rebuild the catalogue and reload counts from
    /// the save.
    /// </summary>
    public void DestroyIns()
    {
        instance = null;
    }

    private const char SD = ';';
    private const string SAVE_EM_DATA = "excmcda";

    private static ExchangeManager instance;
    public List<ExchangeItem> ItemList { get; private set; }

    public ExchangeItem GetItem(int id)
    {
        // Returns null when no offer has that id.
        return ItemList.FirstOrDefault(item => item.Id == id);
    }

    /// <summary>
    /// Expects an id present in ItemList, since the item is used directly. The result is true only
    /// when the current price is affordable and the cap is not reached.
    /// </summary>
    public bool CanExchange(int id)
    {
        var res = false;
        var item = GetItem(id);
        if (item.NeedType == ExchangeItem.NeedTypes.BraveStone)
        {
            res = item.NeedCount <= Cdm.Ins.BraveStone && !item.IsMax;
        }
        else if (item.NeedType == ExchangeItem.NeedTypes.LoginCoin)
        {
            res = item.NeedCount <= LoginManager.Ins.LoginCoin && !item.IsMax;
        }
        else
        {
            Debug.Log("未実装:" + item.NeedType.ToString());
        }
        return res;
    }

    public void Exchange(int id)
    {
        if (CanExchange(id))
        {
            var item = GetItem(id);

            // Each case grants the effect. Ids without a case, such as potions, the bag and
            // BO_HEAL, get nothing here beyond the payment and count update below.
            switch (id)
            {
                case ExchangeDefine.LC2EMS5: //交換屋で使用
                case ExchangeDefine.WS2EMS1:
                case ExchangeDefine.WS2EMS10:
                case ExchangeDefine.WS2EMS100:
                    {
                        Cdm.Ins.EqMagicScroll += item.AddVal;
                        break;
                    }
                case ExchangeDefine.LC2EGG:
                case ExchangeDefine.WS2EGG:
                    {
                        // When the pet list is full, only a message is shown, and nothing is paid.
                        if (PetManager.Ins.CanCreate())
                        {
                            GetWindow.Show(PetManager.Ins.Create(PetManager.CreateTypes.Nomal));
                        }
                        else
                        {
                            MessageWindow.Ins.ShowOkWindow(Loc.Ins.Get(LocKey.MW_T_CONFIRM), Loc.Ins.Get(LocKey.MW_M_PET_FULL));
                            return;
                        }
                        break;
                    }
                case ExchangeDefine.LC2GOLDEGG:
                    {
                        if (PetManager.Ins.CanCreate())
                        {
                            GetWindow.Show(PetManager.Ins.Create(PetManager.CreateTypes.Rare));
                        }
                        else
                        {
                            MessageWindow.Ins.ShowOkWindow(Loc.Ins.Get(LocKey.MW_T_CONFIRM), Loc.Ins.Get(LocKey.MW_M_PET_FULL));
                            return;
                        }
                        break;
                    }
                case ExchangeDefine.LC2WS10:
                    {
                        Cdm.Ins.BraveStone += item.AddVal;
                        break;
                    }
                case ExchangeDefine.LC2RS2:
                case ExchangeDefine.WS2RS1:
                case ExchangeDefine.WS2RS5:
                case ExchangeDefine.WS2RS20:
                    {
                        Cdm.Ins.RemovalStone += item.AddVal;
                        break;
                    }
                case ExchangeDefine.LC2DM4:
                case ExchangeDefine.LC2DM8:
                case ExchangeDefine.LC2DM12:
                    {
                        Cdm.Ins.Diamond += item.AddVal;
                        break;
                    }
                case ExchangeDefine.LC2GCRARE:
                    {
                        // The gacha viewer runs the draw, and its callback refreshes the shop
                        // afterwards. This id is excluded from the payment below.
                        GachaViewer.Ins.ShowGacha(GachaManager.Types.Rare, GachaManager.NeedItem.LoginCoin, EquipmentBase.Types.None, () =>
                         {
                             ExchangeViewer.Ins.UpdateContent();
                         });
                        break;
                    }
                case ExchangeDefine.BO_HP_UP:
                case ExchangeDefine.BO_ATK_UP:
                case ExchangeDefine.BO_DEF_UP:
                case ExchangeDefine.BO_HIT_UP:
                case ExchangeDefine.BO_AGI_UP:
                case ExchangeDefine.BO_CC_UP:
                case ExchangeDefine.BO_CD_UP:
                case ExchangeDefine.BO_CR_UP:
                case ExchangeDefine.BO_AS_UP:
                    {
                        CharaManager.Ins.Chara.UpdateStatus();
                        break;
                    }
                case ExchangeDefine.BO_SPD_UP:
                    {
                        // Speed is applied through the game view instead of the character status.
                        Gm.Ins.Gv.UpdateSpeed();
                        break;
                    }
                default:
                    {
                        break;
                    }
            }

            // Payment comes after the effect and before the count is touched, so NeedCount here is
            // the price the button showed.
            if (id != ExchangeDefine.LC2GCRARE)
            {
                if (item.NeedType == ExchangeItem.NeedTypes.BraveStone)
                {
                    Cdm.Ins.BraveStone -= item.NeedCount;
                }
                else if (item.NeedType == ExchangeItem.NeedTypes.LoginCoin)
                {
                    LoginManager.Ins.LoginCoin -= item.NeedCount;
                }
                else
                {
                    Debug.Log("未実装:" + item.NeedType.ToString());
                }
            }

            item.SetCount(1);
            // The books act through their count, so the status is refreshed once the count has risen.
            CharaManager.Ins.Chara.UpdateStatus();
            // Every purchase rewrites the whole saved string.
            Save();
        }
    }

    private void Save()
    {
        string str = string.Empty;
        foreach (var item in ItemList)
        {
            // Each entry is followed by ';', including the last, which the constructor's loop
            // bound relies on.
            str += item.SaveData + SD;
        }
        SaveDataCtrl.SetString(SAVE_EM_DATA, str);
    }
}

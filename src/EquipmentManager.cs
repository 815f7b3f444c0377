using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Singleton that owns the player's equipment bag and writes the whole bag to local save data after
/// every change.
/// </summary>
public class EquipmentManager {

  public const int EQ_MAX_LV = 99;
  private const char SD = ';';
  private const string SAVE_EQ = "SAVE_EQ";
  private static EquipmentManager instance;
  private List<Equipment> eqList;
  private Equipment none;

  private EquipmentManager() {
    eqList = new List<Equipment>();
    // Placeholder returned for id 0, so callers can read an empty slot without a null check.
    none = new Equipment(0, 0, false, 0, new int[5]);
    // A save that holds no items is an empty string, which differs from no save at all (null).
    var rawData = SaveDataCtrl.GetString(SAVE_EQ, null);
    if (rawData != null) {
      var rawEqDatas = rawData.Split(SD);
      // Save always ends each record with the separator, so the last split element is empty and is
      // skipped.
      for (var i = 0; i < rawEqDatas.Length - 1; i++) {
        eqList.Add(new Equipment(rawEqDatas[i]));
      }
    } else {
      // A fresh save starts with three fixed level-1 items with ids 1 to 3 and no options.
      eqList.Add(new Equipment(1, 1100, false, 1, new int[5]));
      eqList.Add(new Equipment(2, 3101, false, 1, new int[5]));
      eqList.Add(new Equipment(3, 5102, false, 1, new int[5]));
      // Their values are rolled here, so they are saved at once and stay the same on the next start.
      Save();
    }
  }

  private ObscuredInt maxBagSize {
    get {
      // The bag holds 20 slots plus the value of exchange item 4; for example 5 gives 25.
      return 20 + ExchangeManager.Ins.GetItem(ExchangeDefine.WS2BAG).Val;
    }
  }

  public static EquipmentManager Ins {
    get {
      if (instance == null) {
        instance = new EquipmentManager();
      }
      return instance;
    }
  }

  public void DestroyIns() {
    instance = null;
  }

  public bool IsAddEquipment { get; set; }

  /// <summary>
  /// Gets the eq.
  /// </summary>
  public Equipment GetEq(int id) {
    // Ids not in the bag give null, so callers that dereference the result expect the id to exist.
    return id == 0 ? none : eqList.FirstOrDefault(eq => eq.Id == id);
  }

  public List<Equipment> GetEqList() {
    return eqList;
  }

  public List<Equipment> GetEqList(int rate) {
    return eqList.Where(eq => eq.Rate == rate).ToList();
  }

  public long GetBatchDismantleWorldStone(int rate) {
    // Must pick the same items as BatchDismantle: not equipped, not locked and at or below the
    // given rate.
    return eqList.Where(eq => !CharaManager.Ins.GetEquipmentIds().Contains(eq.Id) && !eq.IsLock && eq.Rate <= rate).Sum(eq => (int)eq.DismantleWorldStone);
  }

  /// <summary>
  /// Gets the lv up gold.
  /// </summary>
  public long GetLvUpGold(int eqId) {
    return GetEq(eqId).LvUpGold;
  }

  /// <summary>
  /// Gets the lv up eq magic scroll.
  /// </summary>
  public long GetLvUpEqMagicScroll(int eqId) {
    return GetEq(eqId).LvUpEqMagicScroll;
  }

  /// <summary>
  /// Gets the refine brave stone.
  /// </summary>
  public long GetRefineWorldStone(int eqId) {
    return GetEq(eqId).RefineWorldStone;
  }

  /// <summary>
  /// Gets the removal stone.
  /// </summary>
  public long GetRemovalStone(int eqId) {
    return GetEq(eqId).RemovalStone;
  }

  /// <summary>
  /// Gets the Marei cave stone.
  /// </summary>
  public long GetMareiCaveStone(int eqId) {
    return GetEq(eqId).MareiCaveStone;
  }

  /// <summary>
  /// Gets the size of the bag.
  /// </summary>
  public string GetBagSize() {
    return eqList.Count + "/" + maxBagSize;
  }

  /// <summary>
  /// Determines whether this instance can lv up the specified eqId.
  /// </summary>
  public bool CanLvUp(int eqId) {
    // Level-ups stop at EQ_MAX_LV, and both gold and scrolls have to cover the cost.
    return eqId != 0 && GetEq(eqId).Lv < EQ_MAX_LV && GetLvUpGold(eqId) <= Cdm.Ins.Gold && GetLvUpEqMagicScroll(eqId) <= Cdm.Ins.EqMagicScroll;
  }

  /// <summary>
  /// Determines whether this instance can refine the specified eqId.
  /// </summary>
  public bool CanRefine(int eqId) {
    // Refining needs at least one empty option slot to fill.
    return eqId != 0 && GetEq(eqId).Options.Any(eq => eq.BaseId == EquipmentOptionBaseDefine.EO_NONE) && GetRefineWorldStone(eqId) <= Cdm.Ins.BraveStone;
  }

  /// <summary>
  /// Determines whether this instance can removal the specified eqId.
  /// </summary>
  public bool CanRemoval(int eqId) {
    // Removal needs at least one option that is already filled.
    return eqId != 0 && GetEq(eqId).Options.Any(eq => eq.BaseId != EquipmentOptionBaseDefine.EO_NONE) && GetRemovalStone(eqId) <= Cdm.Ins.RemovalStone;
  }

  /// <summary>
  /// Determines whether this instance can Marei the specified eqId.
  /// </summary>
  public bool CanMarei(int eqId) {
    return eqId != 0 && GetEq(eqId).Options.Any(eq => eq.BaseId != EquipmentOptionBaseDefine.EO_NONE) && GetMareiCaveStone(eqId) <= Cdm.Ins.CaveStone;
  }

  /// <summary>
  /// Determines whether this instance can get eq.
  /// </summary>
  public bool CanGetEq() {
    return eqList.Count < maxBagSize;
  }

  /// <summary>
  /// Lvups the eq by eqId.
  /// </summary>
  public void LvUp(int eqId) {
    if (CanLvUp(eqId)) {
      // The counter goes up before the cost is paid, and only when CanLvUp passed.
      Cdm.Ins.AllLvUpEq++;
      var eq = GetEq(eqId);
      Cdm.Ins.Gold -= eq.LvUpGold;
      Cdm.Ins.EqMagicScroll -= eq.LvUpEqMagicScroll;
      // Costs are read before eq.LvUp() because they depend on the item's state before the level
      // changes.
      eq.LvUp();
      Save();
      CharaManager.Ins.Chara.UpdateStatus();
    }
  }

  /// <summary>
  /// Refines the specified equipment.
  /// </summary>
  public void Refine(int eqId) {
    if (CanRefine(eqId)) {
      var eq = GetEq(eqId);
      Cdm.Ins.BraveStone -= (int)eq.RefineWorldStone;
      // Refine uses max stage plus 400, so it lands up to four tiers above creation at that stage;
      // stage 50 gives tier 5. Items from a paid draw always use 30.
      eq.Refine(EquipmentOptionBaseDefine.Ins.GetOpVal((int)Cdm.Ins.MaxStageNo + 400, eq.IsGacha));
      Save();
      CharaManager.Ins.Chara.UpdateStatus();
    }
  }

  /// <summary>
  /// Removal the specified equipment.
  /// </summary>
  public void Removal(int eqId, int eoIdx) {
    if (CanRemoval(eqId)) {
      var eq = GetEq(eqId);
      Cdm.Ins.RemovalStone -= (int)eq.RemovalStone;
      eq.Removal(eoIdx);
      Save();
      CharaManager.Ins.Chara.UpdateStatus();
    }
  }

  /// <summary>
  /// Removal the Marei.
  /// </summary>
  public void Marei(int eqId, int eoIdx, int val) {
    if (CanMarei(eqId)) {
      var eq = GetEq(eqId);
      Cdm.Ins.CaveStone -= (int)eq.MareiCaveStone;
      eq.Marei(eoIdx, val);
      Save();
      CharaManager.Ins.Chara.UpdateStatus();
    }
  }

  /// <summary>
  /// Removal the specified eqId.
  /// </summary>
  public void Dismantle(int eqId) {
    var eq = GetEq(eqId);
    Cdm.Ins.BraveStone += (int)eq.DismantleWorldStone;
    // An equipped item is taken off its slot first, so the character keeps no id that is gone from
    // the bag.
    if (CharaManager.Ins.GetEquipmentIds().Contains(eqId)) {
      CharaManager.Ins.SetEquipment(eq.Type, false, eqId, 0);
    }
    eqList.Remove(eq);
    Save();
    IsAddEquipment = true;
    CharaManager.Ins.Chara.UpdateStatus();
  }

  public void BatchDismantle(int rate) {
    var totalStone = 0;
    List<int> eqIds =  new List<int>();
    // Ids are gathered first and removed after the loop, because removing from eqList while
    // iterating it would throw.
    foreach (var eq in eqList) {
      if (!CharaManager.Ins.GetEquipmentIds().Contains(eq.Id) && !eq.IsLock && eq.Rate <= rate) {
        totalStone += (int)eq.DismantleWorldStone;
        eqIds.Add(eq.Id);
      }
    }
    // One total is added once, so the gain matches GetBatchDismantleWorldStone.
    Cdm.Ins.BraveStone += totalStone;
    foreach (var id in eqIds) {
      eqList.Remove(GetEq(id));
    }
    Save();
    IsAddEquipment = true;
  }

  /// <summary>
  /// Delete the specified eqId.
  /// </summary>
  public void Delete(int eqId) {
    var eq = GetEq(eqId);
    if (CharaManager.Ins.IsEquip(eqId)) {
      CharaManager.Ins.SetEquipment(eq.Type, false, eqId, 0);
    }
    eqList.Remove(eq);
    Save();
    IsAddEquipment = true;
    CharaManager.Ins.Chara.UpdateStatus();
  }

  /// <summary>
  /// Sets is lock the specified eqId.
  /// </summary>
  public void SwitchIsLock(int eqId) {
    GetEq(eqId).SwitchLock();
    Save();
  }

  public Equipment CreateEquipment(int rate, EquipmentBase.Types type, bool isGacha, int optionCnt) {
    return Create(RndCtrl.GetValue(EquipmentBaseDefine.Ins.GetBaseIds(rate, type)), isGacha, optionCnt);
  }

  public Equipment CreateEquipment(int rate, bool isGacha, int optionCnt) {
    return Create(RndCtrl.GetValue(EquipmentBaseDefine.Ins.GetBaseIds(rate)), isGacha, optionCnt);
  }

  private Equipment Create(int baseId, bool isGacha, int optionCnt) {
    // Every path sets this flag, so the bag view can tell that the contents changed.
    IsAddEquipment = true;
    // Any optionCnt other than 1 to 3 leaves all three slots empty (0).
    var eos = new int[] { 0, 0, 0 };
    if (optionCnt == 1) {
      eos = new int[] {
        EquipmentOptionBaseDefine.Ins.GetRndId(),
        0,
        0
      };
    } else if (optionCnt == 2) {
      eos = new int[] {
        EquipmentOptionBaseDefine.Ins.GetRndId(),
        EquipmentOptionBaseDefine.Ins.GetRndId(),
        0
      };
    } else if (optionCnt == 3) {
      eos = new int[] {
        EquipmentOptionBaseDefine.Ins.GetRndId(),
        EquipmentOptionBaseDefine.Ins.GetRndId(),
        EquipmentOptionBaseDefine.Ins.GetRndId()
      };
    }
    // The strength multiplier comes from the current stage, while Refine uses the max stage.
    var eop = EquipmentOptionBaseDefine.Ins.GetOpVal((int)Cdm.Ins.StageNo, isGacha);
    var eq = new Equipment(GetNewId(), baseId, isGacha, eop, eos);
    eqList.Add(eq);
    Save();
    return eq;
  }

  /// <summary>
  /// Returns the lowest free id starting from 1, so ids of dismantled items are used again.
  /// </summary>
  private int GetNewId() {
    var newId = 1;
    while (true) {
      if (!eqList.Any(eq => eq.Id == newId)) {
        break;
      }
      newId += 1;
    }
    return newId;
  }

  /// <summary>
  /// Format is each item's SaveData followed by ';', including after the last one; the constructor
  /// relies on that trailing separator.
  /// </summary>
  private void Save() {
    var rawData = string.Empty;
    foreach (var eq in eqList) {
      rawData += eq.SaveData + SD;
    }
    SaveDataCtrl.SetString(SAVE_EQ, rawData);
  }
}

/*
 * Models one owned piece of equipment: its own fields plus values read from the EquipmentBase for
 * baseId, with stats and upgrade costs derived from level, rate and a random bonus. It is built
 * either fresh or from the comma-and-hash string that SaveData writes, so the two must keep the
 * same field order.
 */
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Equipment {
  private const char SD1 = ',';
  private const char SD2 = '#';
  private ObscuredInt baseId;
  private int rndVal;

  public Equipment(int id, int baseId, bool isGacha, int baseOptionVal, int[] baseOptionIds) {
    this.Id = id;
    this.baseId = baseId;
    this.IsGacha = isGacha;
    this.Lv = 0;
    this.IsLock = false;
    // Reads rate through eqBase, so baseId must already be set above; RndCtrl draws with bounds 0
    // and ten times the rate.
    this.rndVal = RndCtrl.GetValue(0, 10 * rate);
    Options = new List<EquipmentOption>();
    // baseOptionIds needs at least three entries, and each of the three options gets the same
    // baseOptionVal.
    for (int i = 0; i < 3; i++) {
      Options.Add(new EquipmentOption(baseOptionIds[i], baseOptionVal));
    }
  }

  public Equipment(string saveData) {
    Options = new List<EquipmentOption>();
    var d = saveData.Split(SD1);
    Id = int.Parse(d[0]);
    baseId = int.Parse(d[1]);
    Lv = int.Parse(d[2]);
    rndVal = int.Parse(d[3]);
    IsGacha = bool.Parse(d[4]);
    IsLock = bool.Parse(d[5]);
    var b = d[6].Split(SD2);
    // Each option is written with a trailing '#', so "a#b#c#" splits into four parts with an empty
    // last one, which this loop skips. The next loop pads the list to three: an empty field gives
    // one part and three (0, 0) options.
    for (int i = 0; i < b.Length - 1; i++) {
      Options.Add(new EquipmentOption(b[i]));
    }
    for (int i = 0; i < 4 - b.Length; i++) {
      Options.Add(new EquipmentOption(0, 0));
    }
  }

  private EquipmentBase eqBase { get { return EquipmentBaseDefine.Ins.Get(baseId); } }
  private int rate { get { return eqBase.Rate; } }

  public ObscuredInt Id { get; private set; }    //  固有ID
  public ObscuredInt Lv { get; private set; }    //  レベル
  public bool IsLock { get; private set; }       //  ロック状態
  public bool IsGacha { get; private set; }      //  ガチャ状態
  public List<EquipmentOption> Options { get; private set; }

  public string RateString { get { return eqBase.RateString; } }
  public string Name { get { return Lv == 0 ? eqBase.Name : eqBase.Name + " +" + Lv; } }
  public int Rate { get { return eqBase.Rate; } }
  public ObscuredInt DismantleWorldStone { get { return IsGacha ? (ObscuredInt)(eqBase.DismantleBraveStone * 5) : eqBase.DismantleBraveStone; } }
  public ObscuredInt RefineWorldStone { get { return eqBase.RefineBraveStone; } }
  public ObscuredInt RemovalStone { get { return eqBase.RemovalStone; } }
  public ObscuredInt MareiCaveStone { get { return eqBase.MareiCaveStone; } }

  public Sprite Image { get { return eqBase.Image; } }
  public Sprite LockImage { get { return IsLock ? ImgCtrl.GetIcon(ImgCtrl.IconTypes.Lock) : ImgCtrl.GetIcon(ImgCtrl.IconTypes.UnLock); } }

  public EquipmentBase.Types Type { get { return eqBase.Type; } }
  public EquipmentBase.ValTypes ValType { get { return eqBase.ValType; } }
  public ObscuredLong Val { get { return GetVal(Lv); } }
  public ObscuredLong NextUpVal { get { return GetVal(Lv + 1) - Val; } }  //  次回強化時増加値

  public string SaveData {
    get {
      // Starting with Id.ToString() makes the whole expression a string concatenation, so each
      // char separator is appended as text rather than added as a number.
      var str = Id.ToString() + SD1 + baseId + SD1 + Lv + SD1 + rndVal + SD1 + IsGacha + SD1 + IsLock + SD1;
      foreach (var o in Options) {
        str += o.SaveData + SD2;
      }
      return str;
    }
  }

  public ObscuredLong LvUpGold {
    get {
      long lv = Lv + 1;
      float seVal = lv % 10 == 0 ? 0.3f : 0.06f;
      // For rate 1 at next level 10: 10^2 + 100 = 200, plus 10 × 10, plus 200 × 0.3 × 1 = 60,
      // total 360.
      long baseVal = (long)Math.Pow(lv, 1.5f + rate * 0.5f) + 100 * rate * rate;
      var baseUpVal = (long)(baseVal * 0.05f) * lv;
      var seUpVal = (long)(baseVal * seVal * (lv / 10));
      var eqUpVal = (long)(baseVal * 5f) * (lv / 100);
      return baseVal + baseUpVal + seUpVal + eqUpVal;
    }
  }

  public ObscuredLong LvUpEqMagicScroll {
    get {
      int lv = Lv + 1;
      int mul = lv % 10 == 0 ? 3 : 1;
      // For rate 2 at next level 100: mul 3, baseUp 2 × 3 × 10 × 2 = 120, rateUp 40, total 162.
      int baseUp = rate * mul * (lv / 10) * (lv / 100 + 1);
      int rateUp = lv % 100 == 0 ? rate * 20 * (lv / 100) : 0;
      return rate + baseUp + rateUp;
    }
  }

  public void SwitchLock() {
    IsLock = !IsLock;
  }

  public void LvUp() {
    if (Cdm.Ins.DebugFlag) {
      Lv = EquipmentManager.EQ_MAX_LV;
    } else {
      Lv++;
    }
  }

  public void Refine(int opVal) {
    for (int i = 0; i < Options.Count; i++) {
      // Fills only the first slot whose option is EO_NONE; if every slot is taken, nothing
      // changes.
      if (Options[i].BaseId != EquipmentOptionBaseDefine.EO_NONE) { continue; }

      Options[i] = new EquipmentOption(EquipmentOptionBaseDefine.Ins.GetRndId(), opVal);
      break;
    }
  }

  public void Marei(int eoIdx, int opVal) {
    Options[eoIdx].SetVal(opVal);
  }

  public void Removal(int eoIdx) {
    Options[eoIdx] = new EquipmentOption(0, 0);
  }

  private long GetVal(int lv) {
    long baseVal = eqBase.BaseVal + rndVal;
    // For a base of 100 with rndVal 5 at level 10: 105 + 10 × 10 + 21 = 226.
    var baseUpVal = (long)(baseVal * 0.1f) * lv;
    var seUpVal = (long)(baseVal * 0.2f) * (lv / 10);
    var eqUpVal = (long)(baseVal * 5f) * (lv / 100);
    return baseVal + baseUpVal + seUpVal + eqUpVal;
  }
}

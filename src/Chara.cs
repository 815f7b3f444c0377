using System;
using System.Text;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

/// <summary>
/// プレイヤーキャラ: name, level, SP and the four sub stats it spent them on, the outfit and the six
/// worn item ids. Totals add what it wears and owns to the base values and are recomputed by
/// UpdateStatus.
/// </summary>
public class Chara : Status {
  private const char SD1 = ',';
  private const char SD2 = '#';
  private const int EQ_SLOT_CNT = 6;   //  武器、防具、盾、アクセ×3
  private const int IMG_MAX = 5;       //  衣装の最大ID

  // Index of each stat in the work arrays; same order as EquipmentBase.ValTypes and PetBase.ValTypes
  // (HP, ATK, DEF, HIT, AVO/AGI, CC, CD, CR) and as the books 501-508.
  private const int HP = 0;
  private const int ATK = 1;
  private const int DEF = 2;
  private const int HIT = 3;
  private const int AGI = 4;
  private const int CC = 5;
  private const int CD = 6;
  private const int CR = 7;
  private const int STAT_CNT = 8;

  private int imgId;
  private int[] eqIds;
  private ObscuredLong[] totals = new ObscuredLong[STAT_CNT];
  private float ats = 1f;

  /// <summary>
  /// Reads the layout written by SaveData; an empty string makes a new Lv 1 character wearing the
  /// three starting items (ids 1-3) at full Hp.
  /// </summary>
  public Chara(string saveData) {
    if (string.IsNullOrEmpty(saveData)) {
      Name = string.Empty;
      imgId = 0;
      eqIds = new int[] { 1, 2, 3, 0, 0, 0 };
      // Lv 1, no SP or sub stats, full Hp: the same start as a rebirth.
      Reincarnation();
      return;
    }

    var i = 0;
    var d = saveData.Split(SD1);
    // The name is Base64 of its UTF-8 bytes, so a typed ',' or '#' cannot break the split.
    Name = Encoding.UTF8.GetString(Convert.FromBase64String(d[i++]));
    Lv = long.Parse(d[i++]);
    Sp = long.Parse(d[i++]);
    Str = long.Parse(d[i++]);
    Vit = long.Parse(d[i++]);
    Dex = long.Parse(d[i++]);
    Luk = long.Parse(d[i++]);
    Hp = long.Parse(d[i++]);
    imgId = int.Parse(d[i++]);
    eqIds = new int[EQ_SLOT_CNT];
    var e = d[i].Split(SD2);
    // The trailing '#' leaves an empty last piece, which the Length - 1 bound skips.
    for (i = 0; i < e.Length - 1 && i < EQ_SLOT_CNT; i++) {
      eqIds[i] = int.Parse(e[i]);
    }
    UpdateStatus();
  }

  public string Name { get; private set; }       //  キャラ名
  public ObscuredLong Lv { get; private set; }   //  レベル
  public ObscuredLong Sp { get; private set; }   //  ステータスポイント

  //  基本値 (CharaViewer shows these in [ ])
  public long MaxHpBase { get { return 100 + 20 * ((long)Lv - 1) + 10 * (long)Vit; } }
  public long AtkBase { get { return 10 + 3 * ((long)Lv - 1) + 2 * (long)Str; } }
  public long DefBase { get { return 5 + 2 * ((long)Lv - 1) + 2 * (long)Vit; } }
  public long HitBase { get { return 10 + ((long)Lv - 1) + 2 * (long)Dex; } }

  //  合計値
  public override ObscuredLong Hp { get; protected set; }
  public override long MaxHp { get { return totals[HP]; } }
  // The potions act while set, without an UpdateStatus call, so they are applied on read.
  // In double: a float holds whole numbers exactly only up to 2^24.
  public override long Atk { get { return Math.Max(AtkBase, (long)((long)totals[ATK] * (1.0 + DmgUpPercent))); } }
  public override long Def { get { return Math.Max(DefBase, (long)((long)totals[DEF] * (1.0 + DmgCutPercent))); } }
  public override long Hit { get { return totals[HIT]; } }
  public override long Agi { get { return totals[AGI]; } }
  public override float Ats { get { return ats; } }
  public override long Cc { get { return totals[CC]; } }
  public override long Cd { get { return totals[CD]; } }
  public override long Cr { get { return totals[CR]; } }

  //  ポーション効果 (fractions added and taken back by CharaManager; not saved)
  public float DmgUpPercent { get; set; }
  public float DmgCutPercent { get; set; }

  //  オプションによるボーナス (fractions, or minus seconds for the cooldowns)
  public float Td { get; private set; }      //  宝箱出現率
  public float Ted { get; private set; }     //  宝箱:装備
  public float Tbd { get; private set; }     //  宝箱:ブレイブストーン
  public float Tdd { get; private set; }     //  宝箱:ダイヤ
  public float Tcd { get; private set; }     //  宝箱:洞窟石 (nothing raises it)
  public float Hpov { get; private set; }    //  回復ポーション回復量
  public float Dpov { get; private set; }    //  攻撃ポーション上昇値
  public float Gpov { get; private set; }    //  防御ポーション上昇値
  public float Hpot { get; private set; }    //  回復ポーションCT (- sec)
  public float Dpot { get; private set; }    //  攻撃ポーションCT (- sec)
  public float Gpot { get; private set; }    //  防御ポーションCT (- sec)
  public float Ahv { get; private set; }     //  自然回復量 (HP/sec)
  public float GoldUp { get; private set; }  //  ゴールド倍率 (1 + GU%)

  /// <summary>
  /// Worn item ids: 0 weapon, 1 armor, 2 shield, 3-5 accessories; 0 is an empty slot. A copy, so
  /// callers cannot change what is worn.
  /// </summary>
  public int[] EqIds { get { return (int[])eqIds.Clone(); } }

  public Sprite ImageA { get { return Resources.Load<Sprite>("Sprites/Ch/Ch" + imgId + "_A"); } }
  public Sprite ImageB { get { return Resources.Load<Sprite>("Sprites/Ch/Ch" + imgId + "_B"); } }

  public string SaveData {
    get {
      // Field order must match the loading constructor; the equipment part relies on the trailing
      // separator.
      var str = Convert.ToBase64String(Encoding.UTF8.GetBytes(Name)) + SD1;
      foreach (long v in new ObscuredLong[] { Lv, Sp, Str, Vit, Dex, Luk, Hp }) {
        str += v.ToString() + SD1;
      }
      str += imgId.ToString() + SD1;
      foreach (var id in eqIds) {
        str += id.ToString() + SD2;
      }
      return str;
    }
  }

  public void SetName(string name) {
    Name = name ?? string.Empty;
  }

  public void SetImgId(int id) {
    if (id < 0 || IMG_MAX < id) { return; }
    imgId = id;
  }

  /// <summary>
  /// レベルアップ: one level and 3 SP.
  /// </summary>
  public void LevelUp() {
    Lv = (long)Lv + 1;
    Sp = (long)Sp + 3;
    UpdateStatus();
  }

  /// <summary>
  /// ステータスアップ: moves up to val SP into the chosen sub stat.
  /// </summary>
  public void StatusUp(Sub type, long val) {
    val = Math.Min(val, (long)Sp);
    if (val <= 0) { return; }

    Sp = (long)Sp - val;
    switch (type) {
      case Sub.Str: Str = (long)Str + val; break;
      case Sub.Vit: Vit = (long)Vit + val; break;
      case Sub.Dex: Dex = (long)Dex + val; break;
      case Sub.Luk: Luk = (long)Luk + val; break;
    }
    UpdateStatus();
  }

  /// <summary>
  /// 装備・非装備: weapon, armor and shield use slots 0-2, an accessory slot 3 + num. Unequipping
  /// empties whichever slot holds id.
  /// </summary>
  public void SetEquipment(EquipmentBase.Types type, bool isEquip, int id, int num = 0) {
    var slot = -1;
    switch (type) {
      case EquipmentBase.Types.Weapon: slot = 0; break;
      case EquipmentBase.Types.Armor: slot = 1; break;
      case EquipmentBase.Types.Shield: slot = 2; break;
      case EquipmentBase.Types.Accessory: slot = 3 + num; break;
    }
    if (isEquip && (slot < 0 || eqIds.Length <= slot)) { return; }
    // An item is worn in one slot at most, so it leaves any slot it was in first.
    for (int i = 0; i < eqIds.Length; i++) {
      if (eqIds[i] == id) { eqIds[i] = 0; }
    }
    if (isEquip) {
      eqIds[slot] = id;
    }
  }

  /// <summary>
  /// 転生: back to Lv 1 with no SP or sub stats at full Hp; name, outfit and equipment stay.
  /// </summary>
  public void Reincarnation() {
    Lv = 1;
    Sp = 0;
    Str = 0;
    Vit = 0;
    Dex = 0;
    Luk = 0;
    UpdateStatus();
    ResetHp();
  }

  /// <summary>
  /// ステータス更新: recomputes every total and bonus from the worn items, the team pets, their
  /// options, the exchange books and the shop feathers.
  /// </summary>
  public void UpdateStatus() {
    long lv = Lv;
    long[] bases = { MaxHpBase, AtkBase, DefBase, HitBase, Luk, Dex, Str, Luk };
    // The part of each base that SP gave; the books raise only this part.
    long[] spParts = { 10 * (long)Vit, 2 * (long)Str, 2 * (long)Vit, 2 * (long)Dex, Luk, Dex, Str, Luk };
    var plus = new long[STAT_CNT];
    var ratio = new long[STAT_CNT];
    var mul = new double[STAT_CNT];
    for (int i = 0; i < STAT_CNT; i++) { mul[i] = 1; }
    var ops = new long[EquipmentOptionBaseDefine.EO_CR_RATIO_UP + 1];

    foreach (var id in eqIds) {
      var eq = id == 0 ? null : EquipmentManager.Ins.GetEq(id);
      if (eq == null) { continue; }
      plus[(int)eq.ValType] += (long)eq.Val;
      AddOptions(eq.Options, ops, mul);
    }
    foreach (var pet in PetManager.Ins.TeamPetArray) {
      if (pet == null || pet.Id == 0) { continue; }
      plus[(int)pet.ValType] += (long)pet.Val;
      AddOptions(pet.Options, ops, mul);
    }

    for (int i = 0; i < STAT_CNT; i++) {
      // *_PLUS and *_RATIO_UP come in the same stat order, PLUS at odd ids from 1.
      plus[i] += ops[EquipmentOptionBaseDefine.EO_HP_PLUS + 2 * i];
      ratio[i] = ops[EquipmentOptionBaseDefine.EO_HP_RATIO_UP + i];
    }
    mul[ATK] *= (1 + ops[EquipmentOptionBaseDefine.EO_DMG_PERCENT] / 100.0) * (1 + ShopManager.Ins.GetItem(ShopDefine.SP_BATTLE_FEATHER).Val / 100.0);
    mul[DEF] *= (1 + ops[EquipmentOptionBaseDefine.EO_GRD_PERCENT] / 100.0) * (1 + ShopManager.Ins.GetItem(ShopDefine.SP_PROTECT_FEATHER).Val / 100.0);

    for (int i = 0; i < STAT_CNT; i++) {
      var book = spParts[i] * ExchangeManager.Ins.GetItem(ExchangeDefine.BO_HP_UP + i).Val / 100;
      // e.g. ATK base 16 (4 from SP), book 20 %, weapon 10, ATK + 10 % -> (16 + 0 + 10) * 1.1 = 28.
      var total = (long)((bases[i] + book + plus[i] + ratio[i] * (lv / 10)) * mul[i]);
      totals[i] = Math.Max(bases[i], total);
    }

    // 攻撃速度: the AS book shortens it by Val % (cap 60: 1.0 -> 0.4), max speed is 1.5 times faster.
    var asVal = Math.Min(Math.Max(ExchangeManager.Ins.GetItem(ExchangeDefine.BO_AS_UP).Val, 0), 60);
    ats = (1f - asVal / 100f) / (TemporaryData.IsSpeedMax ? 1.5f : 1f);

    Td = ops[EquipmentOptionBaseDefine.EO_TREASURE_UP] / 100f;
    Ted = ops[EquipmentOptionBaseDefine.EO_TREASURE_EQ_UP] / 100f;
    Tbd = ops[EquipmentOptionBaseDefine.EO_TREASURE_BS_UP] / 100f;
    Tdd = ops[EquipmentOptionBaseDefine.EO_TREASURE_DM_UP] / 100f;
    Tcd = 0f;
    Hpov = ops[EquipmentOptionBaseDefine.EO_PO_HEAL_VAL_PERCENT] / 100f;
    Dpov = ops[EquipmentOptionBaseDefine.EO_PO_DMG_VAL_PERCENT] / 100f;
    Gpov = ops[EquipmentOptionBaseDefine.EO_PO_GRD_VAL_PERCENT] / 100f;
    Hpot = -ops[EquipmentOptionBaseDefine.EO_PO_HEAL_TIM_PERCENT];
    Dpot = -ops[EquipmentOptionBaseDefine.EO_PO_DMG_TIM_PERCENT];
    Gpot = -ops[EquipmentOptionBaseDefine.EO_PO_GRD_TIM_PERCENT];
    Ahv = ops[EquipmentOptionBaseDefine.EO_AUTO_HEAL_UP];
    GoldUp = 1f + ops[EquipmentOptionBaseDefine.EO_GOLD_UP] / 100f;

    // Losing gear can lower MaxHp below the current Hp.
    if (MaxHp < (long)Hp) {
      Hp = MaxHp;
    }
  }

  /// <summary>
  /// Sums each option's value by id; *_PERCENT options multiply their stat at once, one factor per
  /// option.
  /// </summary>
  private static void AddOptions(System.Collections.Generic.List<EquipmentOption> options, long[] ops, double[] mul) {
    if (options == null) { return; }
    foreach (var o in options) {
      var id = o.BaseId;
      if (id <= EquipmentOptionBaseDefine.EO_NONE || ops.Length <= id) { continue; }
      if (id <= EquipmentOptionBaseDefine.EO_CR_PERCENT && (id - EquipmentOptionBaseDefine.EO_HP_PLUS) % 2 == 1) {
        // HP% is 2, ATK% 4, ... CR% 16.
        mul[(id - EquipmentOptionBaseDefine.EO_HP_PLUS) / 2] *= 1 + (int)o.Val / 100.0;
      } else {
        ops[id] += (int)o.Val;
      }
    }
  }
}

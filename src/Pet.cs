/*
 * Models one owned pet on top of its species data. A Pet stores only its id, species id, level, a
 * random bonus and three options. Name, rate, images and base value are read from PetBaseDefine by
 * species id on each access. SaveData writes fields in the same comma-separated order that the
 * string constructor reads back, with each option ended by '#'.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Pet
{
  private const char SD1 = ',';
  private const char SD2 = '#';

  private ObscuredInt baseId;
  private int rndVal;

  public Pet(int id, int baseId, int[] baseOptionIds, int opVal)
  {
    Id = id;
    this.baseId = baseId;
    Lv = 0;
    // rate is read through petBase, so baseId must be set before this line; a rate-3 species draws
    // its bonus with RndCtrl.GetValue(0, 30).
    rndVal = RndCtrl.GetValue(0, rate * 10);

    Options = new List<EquipmentOption>();
    // Exactly three options are added, so baseOptionIds needs three entries; PetManager.Create
    // passes id 0 for unused slots.
    for (int i = 0; i < 3; i++) {
      Options.Add(new EquipmentOption(baseOptionIds[i], opVal));
    }
  }

  public Pet(string saveData)
  {
    Options = new List<EquipmentOption>();

    var i = 0;
    var temp = saveData.Split(SD1);
    Id = int.Parse(temp[i++]);
    baseId = int.Parse(temp[i++]);
    Lv = int.Parse(temp[i++]);
    rndVal = int.Parse(temp[i++]);

    temp = temp[i].Split(SD2);
    // Length - 1 drops the empty piece after the trailing '#' that SaveData appends to every
    // option, so "a#b#c#" yields three options.
    for (i = 0; i < temp.Length - 1; i++) {
      Options.Add(new EquipmentOption(temp[i]));
    }
  }

  private PetBase petBase
  {
    get { return PetBaseDefine.Ins.Get(baseId); }
  }

  private int rate
  {
    get {  return petBase.Rate; }
  }

  public ObscuredInt Id { get; private set; }

  public ObscuredInt Lv { get; private set; }

  public List<EquipmentOption> Options { get; private set; }

  public string Name
  {
    get { return Lv == 0 ? petBase.Name : petBase.Name + " +" + Lv.ToString(); }
  }

  public string RateString
  {
    get{ return petBase.RateString; }
  }

  public Sprite ImageA
  {
    get{ return petBase.ImageA; }
  }

  public Sprite ImageB
  {
    get{ return petBase.ImageB; }
  }

  public PetBase.ValTypes ValType
  {
    get { return petBase.ValType; }
  }

  public ObscuredLong Val
  {
    get { return GetVal(Lv); }
  }

  public ObscuredLong NextUpVal
  {
    // GetVal is linear in level, so this always equals base value plus bonus: with base 25 and
    // bonus 4, level 2 gives 116 - 87 = 29.
    get { return GetVal(Lv + 1) - Val; }
  }

  public bool IsMaxLv
  {
    get { return 10 <= Lv; }
  }

  public ObscuredLong LvUpBraveStone
  {
    // Cost is rate squared times 300 times the next level; a rate-2 pet at level 0 costs 2*2*300*1
    // = 1200.
    get { return rate * rate * 300 * (Lv + 1); }
  }


  public string SaveData
  {
    get
    {
      // SD1 follows every scalar field, including the last, so the option block is the fifth piece
      // when split.
      var ret = Id.ToString() + SD1 +  baseId.ToString() + SD1 + Lv.ToString() + SD1 + rndVal.ToString() + SD1;
      foreach (var o in Options) {
        ret += o.SaveData + SD2;
      }
      return ret;
    }
  }

  public void LvUp()
  {
    Lv++;
  }

  private long GetVal(int lv)
  {
    return (petBase.Val + rndVal) * (lv + 1);
  }
}

public class PetBase
{
  public enum ValTypes
  {
    HP,
    ATK,
    DEF,
    HIT,
    AGI,
    CC,
    CD,
    CR,
  }

  /// <summary>
  /// Sprites load by id, so id 12 loads "Sprites/En/En12_A" and "_B". Rates 0 to 10 become that
  /// many stars, and any other rate only logs a message and leaves RateString unset.
  /// </summary>
  public PetBase(int id, int rate, string name, long val, ValTypes valType)
  {
    Id = id;
    Rate = rate;
    Name = name;
    ValType = valType;
    Val = val;
    ImageA = Resources.Load<Sprite>("Sprites/En/En" + Id.ToString() + "_A");
    ImageB = Resources.Load<Sprite>("Sprites/En/En" + Id.ToString() + "_B");
    if (rate == 0) {
      RateString = string.Empty;
    } else if (rate == 1) {
      RateString = "★";
    } else if (rate == 2) {
      RateString = "★★";
    } else if (rate == 3) {
      RateString = "★★★";
    } else if (rate == 4) {
      RateString = "★★★★";
    } else if (rate == 5) {
      RateString = "★★★★★";
    } else if (rate == 6) {
      RateString = "★★★★★★";
    } else if (rate == 7) {
      RateString = "★★★★★★★";
    } else if (rate == 8) {
      RateString = "★★★★★★★★";
    } else if (rate == 9) {
      RateString = "★★★★★★★★★";
    } else if (rate == 10) {
      RateString = "★★★★★★★★★★";
    }
    else {
      Debug.Log("未実装");
    }
  }

  public int Id { get; private set; }

  public int Rate{ get; private set; }

  public string Name{ get; private set; }

  public long Val { get; private set; }

  public ValTypes ValType { get; private set; }

  public Sprite ImageA{ get; private set; }

  public Sprite ImageB{ get; private set; }

  public string RateString{ get; private set; }
}

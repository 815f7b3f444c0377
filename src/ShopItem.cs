/*
 * A diamond-priced shop entry built on Item, whose inherited Count is the number of purchases. The
 * price, the sold-out state and the value shown in the description all follow from Count. With a
 * nonzero maxCnt the price rises with each purchase; with a maxCnt of 0 it stays flat and never
 * sells out.
 */
using System;

public class ShopItem : Item
{
  private string desc = string.Empty;
  private int needCnt;
  private int maxCnt;

  public ShopItem(
    int id,
    ShopItem.Types type,
    string name,
    string desc,
    int needCnt,
    int maxCnt,
    int baseVal,
    ImgCtrl.IconTypes iType)
    : base(id, name, string.Empty, iType)
  {
    this.Type = type;
    this.desc = desc;
    this.needCnt = needCnt;
    this.maxCnt = maxCnt;
    this.BaseVal = baseVal;
  }

  public ShopItem.Types Type { get; private set; }

  public int BaseVal { get; private set; }

  /// <summary>
  /// True once Count reaches maxCnt; for example, with a cap of 1 it turns true after one purchase.
  /// </summary>
  public bool IsPublished => this.maxCnt != 0 && this.maxCnt < (int) this.Count + 1;

  /// <summary>
  /// For example, needCnt 100 with Count 2 gives a price of 300.
  /// </summary>
  public int NeedCnt => this.maxCnt != 0 ? this.needCnt * ((int) this.Count + 1) : this.needCnt;

  public int Val => this.BaseVal * (int) this.Count;

  public string Description
  {
    get
    {
      string str = this.desc;
      // Pet expand and auto dismantle are not listed, so they return desc unformatted.
      if (this.Id == ShopDefine.SP_GOLD_UP || this.Id == ShopDefine.SP_REINCARNATION_UP || this.Id == ShopDefine.SP_BATTLE_FEATHER || this.Id == ShopDefine.SP_PROTECT_FEATHER || this.Id == ShopDefine.SP_SYNTHESIS_BOOK || this.Id == ShopDefine.SP_FUSION_BOOK)
        str = string.Format(this.desc, this.Val);
      else if (this.Id == ShopDefine.ST_COORD1 || this.Id == ShopDefine.ST_COORD2 || this.Id == ShopDefine.ST_COORD3 || this.Id == ShopDefine.ST_COORD4 || this.Id == ShopDefine.ST_COORD5)
        str = string.Format(this.desc, this.BaseVal);
      return str;
    }
  }

  public void Buy() => this.SetCount(1);

  public void SetData(string count) => this.SetCount(int.Parse(count));

  public enum Types
  {
    Free,
    Item,
    Special,
    Coord,
  }
}

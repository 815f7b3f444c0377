/*
 * An ad-reward entry on Item whose availability works as a cooldown. ShowMovie sets UsingNextTime
 * to the UnbiasedTime clock plus nextTime seconds, and SetData restores it from the
 * DateTime.ToBinary form that ShopManager saves.
 */
using System;

public class ShopItem2 : Item
{
  private string desc = string.Empty;
  private int nextTime;

  public ShopItem2(int id, string name, string desc, int nextTime, ImgCtrl.IconTypes iType)
    : base(id, name, desc, iType)
  {
    this.nextTime = nextTime;
    this.desc = desc;
  }

  public DateTime UsingNextTime { get; private set; }

  /// <summary>
  /// The cast truncates toward zero, so IsUsing stays true until a full second after UsingNextTime.
  /// </summary>
  public long RemainingTime => (long) (this.UsingNextTime - UnbiasedTime.Instance.Now()).TotalSeconds;

  /// <summary>
  /// If UsingNextTime was never set it is DateTime.MinValue, so RemainingTime is negative and the
  /// entry is available.
  /// </summary>
  public bool IsUsing => 0L <= this.RemainingTime;

  public string Description
  {
    get
    {
      string str = this.desc;
      if (this.Id == ShopDefine.TI_ADS_GOLD)
        str = string.Format(this.desc, NumCvt.Long2String(StageDefine.Ins.Get((int) Cdm.Ins.StageNo).BaseGold * 100L));
      return str;
    }
  }

  public void ShowMovie()
  {
    this.SetCount(1);
    this.UsingNextTime = UnbiasedTime.Instance.Now().AddSeconds(this.nextTime);
  }

  public void SetData(string count, string usingNextTime)
  {
    this.SetCount(int.Parse(count));
    this.UsingNextTime = DateTime.FromBinary(long.Parse(usingNextTime));
  }
}

/*
 * Holds one enemy's base stats and scales them by the multipliers that SetType picks for a normal,
 * sub-boss or boss encounter. SetType also loads the A and B sprites for a random id and refills
 * Hp.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;

public class Enemy : Status {
  public enum Types {
    Nomal,
    SubBoss,
    Boss,
  }

  private int baseId;
  private Sprite imgA;
  private Sprite imgB;

  private long maxHp;
  private long atk;
  private long def;
  private long hit;
  private long agi;
  private long cc;
  private long cd;
  private long cr;
  private float ats;
  private float hpUpVal;
  /// <summary>
  /// The constructor leaves this at the float default 0, so Atk reads 0 until SetType runs; call
  /// SetType before using the stats.
  /// </summary>
  private float atkVal;
  private float otherUpVal;

  public Enemy(long maxHp, long atk, long def, long hit, long agi, float ats, long cc, long cd, long cr) {
    baseId = 0;
    Type = Types.Nomal;
    this.maxHp = maxHp;
    this.atk = atk;
    this.def = def;
    this.hit = hit;
    this.agi = agi;
    this.cc = cc;
    this.cd = cd;
    this.cr = cr;
    this.ats = ats;
    this.hpUpVal = 1f;
    this.otherUpVal = 1f;
  }

  public Types Type { get; private set; }
  public Sprite ImageA { get { return imgA; } }
  public Sprite ImageB { get { return imgB; } }

  public override ObscuredLong Hp { get; protected set; }
  /// <summary>
  /// Casting to long truncates: a base of 100 at the boss factor of 12 gives 1200, and a def of 55
  /// at 1.5 gives 82.
  /// </summary>
  public override long MaxHp { get { return (long)(maxHp  * hpUpVal); } }
  public override long Atk { get { return (long)(atk * atkVal); } }
  public override long Def { get { return (long)(def * otherUpVal); } }
  public override long Hit { get { return (long)(hit * otherUpVal); } }
  public override long Agi { get { return (long)(agi * otherUpVal); } }
  public override long Cc { get { return cc; } }
  public override long Cd { get { return cd; } }
  public override long Cr { get { return (long)(cr * otherUpVal); } }
  public override float Ats { get { return ats;} }

  public void SetType(Types type) {
    Type = type;
    if (type == Types.Nomal) {
      baseId = RndCtrl.GetValue(1, 80 - 1);
      hpUpVal = 1f;
      atkVal = 1f;
      otherUpVal = 1f;
    } else if (type == Types.SubBoss) {
      baseId = RndCtrl.GetValue(300, 307);
      hpUpVal = 6f;
      atkVal = 1.2f;
      otherUpVal = 1.3f;
    } else if (type == Types.Boss) {
      baseId = RndCtrl.GetValue(501, 507);
      hpUpVal = 12f;
      atkVal = 1.35f;
      otherUpVal = 1.5f;
      // Only Boss writes ats, so a later Nomal or SubBoss call keeps whatever ats the enemy
      // already has.
      ats = 1.4f;
    }
    imgA = Resources.Load<Sprite>("Sprites/En/En" + baseId + "_A");
    imgB = Resources.Load<Sprite>("Sprites/En/En" + baseId + "_B");

    // Hp is refilled after the multipliers are set, so it starts at the scaled MaxHp.
    Hp = MaxHp;
  }
}

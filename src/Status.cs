/*
 * Holds a combatant's HP and stats. Subclasses supply HP storage and the derived main stats, while
 * this base class clamps HP changes and resolves an incoming attack from the attacker's stats
 * against its own.
 */
using System;
using CodeStage.AntiCheat.ObscuredTypes;

public abstract class Status {
	public enum Main {
		Hp,
		Atk,
		Def,
		Hit,
		Agi,
		Ats,
		Cc,
		Cd,
		Cr,
	}

	public enum Sub {
		Str,
		Vit,
		Dex,
		Luk,
	}

	public abstract ObscuredLong Hp { get; protected set; }
	public abstract long MaxHp      { get; }
	public abstract long Atk        { get; }
	public abstract long Def        { get; }
	public abstract long Hit        { get; }
	public abstract long Agi        { get; }
	public abstract float Ats       { get; }
	public abstract long Cc         { get; }
	public abstract long Cd         { get; }
	public abstract long Cr         { get; }

	public ObscuredLong Str { get; protected set; }
	public ObscuredLong Vit { get; protected set; }
	public ObscuredLong Dex { get; protected set; }
	public ObscuredLong Luk { get; protected set; }

	public bool IsDied => Hp == 0;

	public float PercentageHp => (float)(long)Hp / MaxHp;

	public string HpString => NumCvt.Long2String(Hp) + " / " + NumCvt.Long2String(MaxHp);

	public void ResetHp() {
		this.SetHp(MaxHp);
	}

	/// <summary>
	/// Takes a change, not a new total: Hp plus value is clamped to 0..MaxHp, so negative values
	/// damage and positive ones heal. ResetHp relies on this clamp to land exactly on MaxHp.
	/// </summary>
	public void SetHp(long value) {
		var hp = (long)Hp + value;
		if (hp < 0) {
			hp = 0;
		} else if (MaxHp < hp) {
			hp = MaxHp;
		}

		this.Hp = hp;
	}

	public void UnderAttack(Status attacker, out bool isHit, out bool isCritical, out long damage) {
		var num      = RndCtrl.GetValue();
		// Example: attacker Hit 50 against Agi 30 gives 0.2, so the hit threshold becomes 1.0.
		var hitRate  = (attacker.Hit - Agi) / 100.0f;
		      isHit  = num < (0.8f + hitRate);

		if (isHit) {
			var criticalRate = (attacker.Cc - Cr) / 100.0f + 0.05f;
			      isCritical = RndCtrl.GetValue() < criticalRate;

			var damageRate = isCritical ? 1.5f + (attacker.Cd / 100.0f) : 1;
			// Example without a critical: Atk 100 and Def 40 give ceil(50 - 10) = 40, scaled by a
			// roll between 0.9 and 1.1 and truncated. Results of 0 or less become 1.
			var value      = (long)((Math.Ceiling((attacker.Atk * damageRate / 2f) - (Def / 4f))) * RndCtrl.GetValue(0.9f, 1.1f));
			      damage   = 0 < value ? value : 1;

			this.SetHp(-damage);
		} else {
			       isCritical = false;
			       damage = 0;
		}
	}
}

/*
 * Defines the table of equipment option kinds, each with an id, a value range and a display
 * format, plus the weights used to roll a random option id and the multiplier that scales an
 * option's upper value bound. A single lazily built instance holds the table; equipment creation
 * asks it for random ids through GetRndId and for multipliers through GetOpVal, and an option then
 * looks up its range and format through Get. The ids double as positions in both eoList and
 * weight, so both must keep the same order.
 */
using System.Collections.Generic;
using System.Linq;
public class EquipmentOptionBaseDefine {

  /// <summary>
  /// An option slot holding EO_NONE counts as empty: refining needs at least one such slot, while
  /// removal and Marei need at least one slot that is not EO_NONE.
  /// </summary>
  public const int EO_NONE = 0;
  public const int EO_HP_PLUS = 1;
  public const int EO_HP_PERCENT = 2;
  public const int EO_ATK_PLUS = 3;
  public const int EO_ATK_PERCENT = 4;
  public const int EO_DEF_PLUS = 5;
  public const int EO_DEF_PERCENT = 6;
  public const int EO_HIT_PLUS = 7;
  public const int EO_HIT_PERCENT = 8;
  public const int EO_AGI_PLUS = 9;
  public const int EO_AGI_PERCENT = 10;
  public const int EO_CC_PLUS = 11;
  public const int EO_CC_PERCENT = 12;
  public const int EO_CD_PLUS = 13;
  public const int EO_CD_PERCENT = 14;
  public const int EO_CR_PLUS = 15;
  public const int EO_CR_PERCENT = 16;
  public const int EO_TREASURE_UP = 17;
  public const int EO_TREASURE_EQ_UP = 18;
  public const int EO_TREASURE_BS_UP = 19;
  public const int EO_TREASURE_DM_UP = 20;
  public const int EO_PO_HEAL_VAL_PERCENT = 21;
  public const int EO_PO_HEAL_TIM_PERCENT = 22;
  public const int EO_PO_DMG_VAL_PERCENT = 23;
  public const int EO_PO_DMG_TIM_PERCENT = 24;
  public const int EO_PO_GRD_VAL_PERCENT = 25;
  public const int EO_PO_GRD_TIM_PERCENT = 26;
  public const int EO_DMG_PERCENT = 27;
  public const int EO_GRD_PERCENT = 28;
  public const int EO_GOLD_UP = 29;
  public const int EO_AUTO_HEAL_UP = 30;
  public const int EO_HP_RATIO_UP = 31;
  public const int EO_ATK_RATIO_UP = 32;
  public const int EO_DEF_RATIO_UP = 33;
  public const int EO_HIT_RATIO_UP = 34;
  public const int EO_AGI_RATIO_UP = 35;
  public const int EO_CC_RATIO_UP = 36;
  public const int EO_CD_RATIO_UP = 37;
  public const int EO_CR_RATIO_UP = 38;

    /// <summary>
    /// The instance
    /// </summary>
    private static EquipmentOptionBaseDefine instance;
    /// <summary>
    /// The option list
    /// </summary>
    private List<EquipmentOptionBase> eoList;
    /// <summary>
    /// Holds one weight per option id, indexed by id.
    /// </summary>
    private int[] weight;

    /// <summary>
    /// Initializes a new instance of the <see cref="EquipmentOptionBaseDefine"/> class.
    /// </summary>
    private EquipmentOptionBaseDefine() {
        // Entries are added in id order, 0 through 38, so each entry's position in the list equals
        // its Id and lines up with the same position in weight.
        eoList = new List<EquipmentOptionBase>();
        // The localized text for the empty option is read once, when the instance is built;
        // calling DestroyIns lets the next Ins rebuild it.
        eoList.Add(new EquipmentOptionBase(EO_NONE, 0, 0, Loc.Ins.Get(LocKey.NONE)));
        eoList.Add(new EquipmentOptionBase(EO_HP_PLUS, 1, 50, "HP + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_HP_PERCENT, 1, 30, "HP + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_ATK_PLUS, 1, 50, "ATK + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_ATK_PERCENT, 1, 30, "ATK + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_DEF_PLUS, 1, 50, "DEF + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_DEF_PERCENT, 1, 30, "DEF + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_HIT_PLUS, 1, 50, "HIT + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_HIT_PERCENT, 1, 20, "HIT + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_AGI_PLUS, 1, 50, "AVO + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_AGI_PERCENT, 1, 10, "AVO + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_CC_PLUS, 1, 20, "CC + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_CC_PERCENT, 1, 10, "CC + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_CD_PLUS, 1, 20, "CD + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_CD_PERCENT, 1, 10, "CD + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_CR_PLUS, 1, 20, "CR + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_CR_PERCENT, 1, 10, "CR + {0}%"));
        // With a maximum of 1, the rolled upper bound equals the multiplier from GetOpVal alone,
        // for example 3 at stage 250.
        eoList.Add(new EquipmentOptionBase(EO_TREASURE_UP, 1, 1, "TD + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_TREASURE_EQ_UP, 1, 1, "TED + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_TREASURE_BS_UP, 1, 1, "TBD + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_TREASURE_DM_UP, 1, 1, "TDD + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_PO_HEAL_VAL_PERCENT, 1, 3, "HPOV + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_PO_HEAL_TIM_PERCENT, 1, 1, "HPOT - {0}sec"));
        eoList.Add(new EquipmentOptionBase(EO_PO_DMG_VAL_PERCENT, 1, 10, "DPOV + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_PO_DMG_TIM_PERCENT, 1, 2, "DPOT - {0}sec"));
        eoList.Add(new EquipmentOptionBase(EO_PO_GRD_VAL_PERCENT, 1, 10, "GPOV + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_PO_GRD_TIM_PERCENT, 1, 2, "GPOT - {0}sec"));
        eoList.Add(new EquipmentOptionBase(EO_DMG_PERCENT, 1, 10, "DMG + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_GRD_PERCENT, 1, 10, "GRD + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_GOLD_UP, 1, 10, "GU  + {0}%"));
        eoList.Add(new EquipmentOptionBase(EO_AUTO_HEAL_UP, 1, 10, "AHV + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_HP_RATIO_UP, 1, 1, "HPRU  + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_ATK_RATIO_UP, 1, 1, "ATKRU + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_DEF_RATIO_UP, 1, 1, "DEFRU + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_HIT_RATIO_UP, 1, 1, "HITRU + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_AGI_RATIO_UP, 1, 1, "AVORU + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_CC_RATIO_UP, 1, 1, "CCRU  + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_CD_RATIO_UP, 1, 1, "CDRU  + {0}"));
        eoList.Add(new EquipmentOptionBase(EO_CR_RATIO_UP, 1, 1, "CRRU  + {0}"));
        // Holds 39 weights for the 39 ids: position 0, EO_NONE, has weight 0; each flat and
        // percent stat pair gets 5 and 3.
        weight = new int[] { 0,
          5, 3,
          5, 3,
          5, 3,
          5, 3,
          5, 3,
          5, 3,
          5, 3,
          5, 3,
          2, 2, 1, 1,
          3, 3, 3, 3, 3, 3, 1, 1,
          2, 2, 1, 1, 1, 1, 1, 1, 1, 1 };
    }

    /// <summary>
    /// Gets the instance.
    /// </summary>
    public static EquipmentOptionBaseDefine Ins {
        get {
            // Builds the table on first use and returns that same instance on every later call
            // until DestroyIns clears it.
            if (instance == null) {
                instance = new EquipmentOptionBaseDefine();
            }
            return instance;
        }
    }

    /// <summary>
    /// Only drops the reference; holders of the old instance keep using it, and the next Ins call
    /// builds a fresh table.
    /// </summary>
    public void DestroyIns() {
        instance = null;
    }

    /// <summary>
    /// Gets the specified identifier.
    /// </summary>
    public EquipmentOptionBase Get(int id) {
        // Returns null for an id that is not in the table.
        return eoList.FirstOrDefault(e => e.Id == id);
    }

    /// <summary>
    /// The returned index is used directly as an option id, which is why weight must stay aligned
    /// with eoList.
    /// </summary>
    public int GetRndId() {
        return RndCtrl.GetIndex(weight);
    }

    /// <summary>
    /// Returns the multiplier that EquipmentOption applies to an option's maximum value, rising by
    /// one for each 100 stages. Example: stage 250 gives 3, so an HP_PLUS option (range 1 to 50)
    /// rolls between 1 and 150. Refine passes the highest stage plus 400, which lifts the
    /// multiplier by four steps until the cap is reached.
    /// </summary>
    public int GetOpVal(int stageNo, bool isGacha) {
        var opVal = 1;
        // Gacha equipment always gets 30, whatever the stage, which is above the stage-based cap
        // of 20.
        if (isGacha) {
            opVal = 30;
        } else if (stageNo <= 100) {
            opVal = 1;
        } else if (stageNo <= 200) {
            opVal = 2;
        } else if (stageNo <= 300) {
            opVal = 3;
        } else if (stageNo <= 400) {
            opVal = 4;
        } else if (stageNo <= 500) {
            opVal = 5;
        } else if (stageNo <= 600) {
            opVal = 6;
        } else if (stageNo <= 700) {
            opVal = 7;
        } else if (stageNo <= 800) {
            opVal = 8;
        } else if (stageNo <= 900) {
            opVal = 9;
        } else if (stageNo <= 1000) {
            opVal = 10;
        } else if (stageNo <= 1100) {
            opVal = 11;
        } else if (stageNo <= 1200) {
            opVal = 12;
        } else if (stageNo <= 1300) {
            opVal = 13;
        } else if (stageNo <= 1400) {
            opVal = 14;
        } else if (stageNo <= 1500) {
            opVal = 15;
        } else if (stageNo <= 1600) {
            opVal = 16;
        } else if (stageNo <= 1700) {
            opVal = 17;
        } else if (stageNo <= 1800) {
            opVal = 18;
        } else if (stageNo <= 1900) {
            opVal = 19;
        } else {
            opVal = 20;
        }
        return opVal;
    }

}

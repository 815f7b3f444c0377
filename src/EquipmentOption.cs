using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// One bonus option on an item: an option base id and a rolled value.
/// </summary>
public class EquipmentOption {

  private const char SD = '_';

  /// <summary>
  /// Initializes a new instance of the <see cref="EquipmentOption"/> class.
  /// </summary>
  public EquipmentOption(int baseId, int optionVal) {
    BaseId = baseId;
    // The roll runs from the base minimum up to the base maximum times optionVal; for example HP +
    // with max 50 and optionVal 3 rolls from 1 to 150.
    Val = RndCtrl.GetValue(eob.MinValue, eob.MaxValue * optionVal);
  }

  /// <summary>
  /// Initializes a new instance of the <see cref="EquipmentOption"/> class.
  /// </summary>
  public EquipmentOption(string saveData) {
    // Format is "baseId_val", as SaveData writes it; the value is restored as stored, not rolled
    // again.
    var datas = saveData.Split(SD);
    BaseId = int.Parse(datas[0]);
    Val = int.Parse(datas[1]);
  }

  private EquipmentOptionBase eob {
    get {
      return EquipmentOptionBaseDefine.Ins.Get(BaseId);
    }
  }

  /// <summary>
  /// Gets the base identifier.
  /// </summary>
  public int BaseId { get; private set; }

  /// <summary>
  /// Gets the value.
  /// </summary>
  public ObscuredInt Val { get; private set; }

  /// <summary>
  /// Gets the description.
  /// </summary>
  public string Description {
    get {
      return string.Format(eob.Description, NumCvt.Long2String(Val));
    }
  }

  /// <summary>
  /// Gets the save data.
  /// </summary>
  public string SaveData {
    get {
      // The '_' separator has to differ from the ';' the manager puts between items.
      return BaseId.ToString() + SD + Val.ToString();
    }
  }

  /// <summary>
  /// Sets the value.
  /// </summary>
  public void SetVal(int val) {
    Val = val;
  }
}

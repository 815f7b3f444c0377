/// <summary>
/// Fixed definition of an option kind: id, roll range before scaling, and a display format that has
/// {0} for the value.
/// </summary>
public class EquipmentOptionBase {

    /// <summary>
    /// Initializes a new instance of the <see cref="EquipmentOptionBase"/> class.
    /// </summary>
    public EquipmentOptionBase(int id, int minVal, int maxVal, string description) {
        Id = id;
        MinValue = minVal;
        MaxValue = maxVal;
        Description = description;
    }

    /// <summary>
    /// Gets the identifier.
    /// </summary>
    public int Id { get; private set; }

    /// <summary>
    /// Gets the minimum value.
    /// </summary>
    public int MinValue { get; private set; }

    /// <summary>
    /// Gets the max value.
    /// </summary>
    public int MaxValue { get; private set; }

    /// <summary>
    /// Gets the description.
    /// </summary>
    public string Description { get; private set; }
}

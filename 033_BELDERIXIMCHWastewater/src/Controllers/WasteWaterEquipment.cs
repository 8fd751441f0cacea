/*
 * Describes one kind of wastewater equipment: its feature class, prefix and caption, and whether
 * and where it appears in a create menu. Only EquipmentCreateType can change after construction.
 */
using BELDERIX.IM.CH.Wastewater.Functions;

namespace BELDERIX.IM.CH.Wastewater.Controllers;

internal sealed class WasteWaterEquipment
{
    /// <summary>
    /// A null prefix or caption becomes an empty string, and a null class name becomes "invalid
    /// class name". CreateMenuText is kept as given, including null.
    /// </summary>
    public WasteWaterEquipment(EquipmentCreateType equipmentCreateType, string featureClassName, string prefix, string caption, string createMenuText, int createMenuOrder, bool hasCreateMenu)
    {
        EquipmentCreateType = equipmentCreateType;
        CreateMenuText = createMenuText;
        CreateMenuOrder = createMenuOrder;
        HasCreateMenu = hasCreateMenu;

        Prefix = prefix ?? string.Empty;
        FeatureClassName = featureClassName ?? "invalid class name";
        Caption = caption ?? string.Empty;
    }

    public EquipmentCreateType EquipmentCreateType { get; set; }

    public string Caption { get; private set; }

    public string FeatureClassName { get; private set; }

    public string Prefix { get; private set; }

    public string CreateMenuText { get; private set; }

    public int CreateMenuOrder { get; private set; }

    public bool HasCreateMenu { get; private set; }
}

/*
 * Builds a fixed registry of eleven equipment kinds keyed by EquipmentCreateType. Each entry holds
 * a feature class name, a description prefix, a caption, create-menu text, a menu order and a
 * create-menu flag. Callers pass the kind as an integer and get back one of these fields, or a
 * default when the kind is not registered. Every instance fills its own dictionary in the
 * constructor, so no state is shared between instances.
 */
using System.Collections.Generic;
using System.Linq;
using BELDERIX.IM.CH.Wastewater.Functions;
using BELDERIX.IM.CH.Wastewater.Properties;

namespace BELDERIX.IM.CH.Wastewater.Controllers
{
  internal sealed class WasteWaterEquipmentList
  {
    /// <summary>
    /// One entry per kind; AddWasteWaterEquipment assigns through the indexer, so a repeated kind
    /// replaces the earlier entry instead of throwing.
    /// </summary>
    private readonly Dictionary<EquipmentCreateType, WasteWaterEquipment> wasteWaterEquipmentDictionary = new Dictionary<EquipmentCreateType, WasteWaterEquipment>();

    /// <summary>
    /// The menu orders used here are 0 to 10, each exactly once (Cover 0, ConstProfile 1, Access 2,
    /// …), and every entry has its create-menu flag set to true.
    /// </summary>
    internal WasteWaterEquipmentList()
    {
      AddWasteWaterEquipment(EquipmentCreateType.Access, "WW_SI_ACCESS", "E-", Resources.DmCaptionSiteAccess, Resources.DlgMenuEquipmentAccessTitle, 2, true);
      AddWasteWaterEquipment(EquipmentCreateType.BasinCleaning, "WW_SI_BASIN_CLEANING", "BR-", Resources.DmCaptionSiteBasinCleaning, Resources.DlgMenuEquipmentBasinCleaningTitle, 8, true);
      AddWasteWaterEquipment(EquipmentCreateType.BasinEmptying, "WW_SI_BASIN_EMPTYING", "BL-", Resources.DmCaptionSiteBasinEmptying, Resources.DlgMenuEquipmentBasinEmptyingTitle, 9, true);
      AddWasteWaterEquipment(EquipmentCreateType.BwSecurity, "WW_SI_BW_SECURITY", "RS-", Resources.DmCaptionSiteBackwaterSecurity, Resources.DlgMenuEquipmentBackwaterSecurityTitle, 10, true);
      AddWasteWaterEquipment(EquipmentCreateType.ConstProfile, "WW_SI_CONST_PROFILE", "B-", Resources.DmCaptionSiteConstructionProfile, Resources.DlgMenuEquipmentConstProfileTitle, 1, true);
      AddWasteWaterEquipment(EquipmentCreateType.Cover, "WW_SI_CO_COVER", "D-", Resources.DmCaptionCover, Resources.DlgMenuEquipmentCoverTitle, 0, true);
      AddWasteWaterEquipment(EquipmentCreateType.Downspout, "WW_SI_DW_DOWNSPOUT", "TF-", Resources.DmCaptionEquipmentDownspout, Resources.DlgMenuEquipmentDownspoutTitle, 5, true);
      AddWasteWaterEquipment(EquipmentCreateType.DwChannel, "WW_SI_DW_CHANNEL", "TR-", Resources.DmCaptionEquipmtenDownsputChanel, Resources.DlgMenuEquipmentDwChannelTitle, 6, true);
      AddWasteWaterEquipment(EquipmentCreateType.EleEquipment, "WW_SI_ELE_EQUIPMENT", "EA-", Resources.DmCaptionElectricEquipment, Resources.DlgMenuEquipmentEleEquipTitle, 3, true);
      AddWasteWaterEquipment(EquipmentCreateType.EleMechEquipment, "WW_SI_ELE_MECH_EQUIPMENT", "EM-", Resources.DmCaptionEleMechEquipment, Resources.DlgMenuEquipmentEleMechEquipTitle, 4, true);
      AddWasteWaterEquipment(EquipmentCreateType.SolidsRetention, "WW_SI_SOLIDS_RETENTION", "FS-", Resources.DmCaptionSiteSolidsRetention, Resources.DlgMenuEquipmentSolidsRetentionTitle, 7, true);
    }

    /// <summary>
    /// The integer is cast to the enum without a range check. An unregistered value such as 42 is
    /// simply absent from the dictionary, so the method returns "N.A." rather than throwing.
    /// </summary>
    internal string GetEquipmentName(int equipmentCreateType)
    {
      return GetDictionaryValueOrDefault(
        (EquipmentCreateType) equipmentCreateType,
        wasteWaterEquipment => wasteWaterEquipment.Caption,
        "N.A.");
    }

    /// <summary>
    /// Returns null for an unregistered kind, so callers must check for null before using the
    /// result as a class name.
    /// </summary>
    internal string GetEqipmentFclassName(int equipmentCreateType)
    {
      return GetDictionaryValueOrDefault<string>(
        (EquipmentCreateType) equipmentCreateType,
        wasteWaterEquipment => wasteWaterEquipment.FeatureClassName,
        null);
    }

    /// <summary>
    /// For example, 4 casts to Cover and yields "D-". An unknown number yields null.
    /// </summary>
    internal string GetDescriptionPrefix(int equipmentCreateType)
    {
      return GetDictionaryValueOrDefault<string>(
        (EquipmentCreateType) equipmentCreateType,
        wasteWaterEquipment => wasteWaterEquipment.Prefix,
        null);
    }

    internal IEnumerable<string> GetAllFeatureClassNames()
    {
      // The sequence is evaluated lazily, and its order follows the dictionary's values, not the
      // menu order.
      return wasteWaterEquipmentDictionary.Values.Select(wasteWaterEquipment => wasteWaterEquipment.FeatureClassName);
    }

    internal IEnumerable<string> GetFeatureClassNamesWithoutCover()
    {
      return GetWasterWaterEquipmentsWithoutCover().Select(wasteWaterEquipment => wasteWaterEquipment.FeatureClassName);
    }

    internal IEnumerable<WasteWaterEquipment> GetWasterWaterEquipmentsWithoutCover()
    {
      // Excludes only the Cover entry, which leaves ten kinds.
      return wasteWaterEquipmentDictionary.Values.Where(wasteWaterEquipment => wasteWaterEquipment.EquipmentCreateType != EquipmentCreateType.Cover);
    }

    internal IEnumerable<WasteWaterEquipment> GetAll()
    {
      // Returns the dictionary's live value collection, so any later AddWasteWaterEquipment call
      // is visible through it.
      return wasteWaterEquipmentDictionary.Values;
    }

    /// <summary>
    /// The ContainsKey check runs before the indexer, so a missing key returns the default instead
    /// of raising KeyNotFoundException. The selector runs only when the entry exists.
    /// </summary>
    private T GetDictionaryValueOrDefault<T>(EquipmentCreateType equipmentType, System.Func<WasteWaterEquipment, T> getValueFunc, T defaultValue)
    {
      if (!wasteWaterEquipmentDictionary.ContainsKey(equipmentType))
      {
        return defaultValue;
      }

      return getValueFunc(wasteWaterEquipmentDictionary[equipmentType]);
    }

    /// <summary>
    /// The key is taken from equipmentType, and the same value is also stored inside the entry.
    /// </summary>
    public void AddWasteWaterEquipment(EquipmentCreateType equipmentType, string featureClassName, string prefix, string caption, string createMenuText, int createMenuOrder, bool hasCreateMenu)
    {
      wasteWaterEquipmentDictionary[equipmentType] = new WasteWaterEquipment(equipmentType, featureClassName, prefix, caption, createMenuText, createMenuOrder, hasCreateMenu);
    }
  }
}

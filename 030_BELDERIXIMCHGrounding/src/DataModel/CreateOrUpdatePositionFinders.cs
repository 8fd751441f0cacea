using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Grounding.DataModel
{
  static class CreateOrUpdatePositionFinders
  {
    /// <summary>
    /// Adds or updates the name search entries for grounding points and conductors. The ids 3100
    /// and 3101 identify the entries, so changing them adds new entries and leaves the old ones in
    /// place.
    /// </summary>
    internal static void CreateOrUpdate(DocumentStructure updateHelper)
    {
      if(updateHelper == null)
        throw new ArgumentNullException("updateHelper");

      //Name - Erdungssystem
      PositionFinderEntry elttypeentry = GetPositionFinderEntry(updateHelper, 3100, "Name - Erdungssystem");
      elttypeentry.Name = "Name - Erdungssystem";
      elttypeentry.TableName = "GD_GD_POINT";
      elttypeentry.PrimaryKeyColumn = "FID";
      elttypeentry.GeometryColumn = "GEOM";
      elttypeentry.InputColumn1 = "NAME_NUMBER";
      elttypeentry.StatementTitle1 = "Erdungssystem-Name";
      elttypeentry.GuiType = PositionFinderEntry.GUITypeEnum.String;
      // Every field is set again on each run, so an existing entry is overwritten with these
      // values.
      elttypeentry.Priority = 0;

      CreateOrUpdatePositionFinderEntry(updateHelper, elttypeentry);

      //Name - Erdungsleitung
      PositionFinderEntry sewtypeentry = GetPositionFinderEntry(updateHelper, 3101, "Name - Erdungsleitung");
      sewtypeentry.Name = "Name - Erdungsleitung";
      sewtypeentry.TableName = "GD_GD_CONDUCTOR";
      sewtypeentry.PrimaryKeyColumn = "FID";
      sewtypeentry.GeometryColumn = "GEOM";
      sewtypeentry.InputColumn1 = "NAME_NUMBER";
      sewtypeentry.StatementTitle1 = "Erdungsleitung-Name";
      sewtypeentry.GuiType = PositionFinderEntry.GUITypeEnum.String;
      sewtypeentry.Priority = 0;

      CreateOrUpdatePositionFinderEntry(updateHelper, sewtypeentry);

    }

    #region private static methods
    /// <summary>
    /// Updates the entry if the list already holds it; otherwise adds it.
    /// </summary>
    private static void CreateOrUpdatePositionFinderEntry(DocumentStructure updateHelper, PositionFinderEntry posfinderentry)
    {
      if (updateHelper.TBConnection.PositionFinder.Contains(posfinderentry))
      {
        posfinderentry.Update();
      }
      else
      {
        updateHelper.TBConnection.PositionFinder.Add(posfinderentry);
      }
    }

    /// <summary>
    /// Returns the stored entry for this id if there is one. Otherwise it returns a new, unsaved
    /// entry that is only stored once it is added.
    /// </summary>
    private static PositionFinderEntry GetPositionFinderEntry(DocumentStructure updateHelper, long id, string name)
    {
      if (updateHelper.TBConnection.PositionFinder.Contains(id))
        return updateHelper.TBConnection.PositionFinder[id];
      else return new PositionFinderEntry(updateHelper.TBConnection, id, name);
    }
    #endregion
  }
}

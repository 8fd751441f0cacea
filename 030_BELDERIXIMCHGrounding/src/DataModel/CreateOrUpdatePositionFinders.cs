/*
 * Defines two position finder entries that let users search grounding points and grounding
 * conductors by their NAME_NUMBER column. Each entry is fetched by a fixed id, or built new when
 * absent. All its properties are then overwritten and it is either updated or added, so rerunning
 * keeps one entry per id with the values set here.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Update;

namespace BELDERIX.IM.CH.Grounding.DataModel
{
  static class CreateOrUpdatePositionFinders
  {
    internal static void CreateOrUpdate(DocumentStructure updateHelper)
    {
      if(updateHelper == null)
        throw new ArgumentNullException("updateHelper");

      //Name - Erdungssystem
      PositionFinderEntry pointEntry = GetPositionFinderEntry(updateHelper, 3100, "Name - Erdungssystem");
      // The name is set again because an entry loaded by id keeps its stored name; the constructor
      // name only applies to new entries.
      pointEntry.Name = "Name - Erdungssystem";
      pointEntry.TableName = "GD_GD_POINT";
      pointEntry.PrimaryKeyColumn = "FID";
      pointEntry.GeometryColumn = "GEOM";
      pointEntry.InputColumn1 = "NAME_NUMBER";
      pointEntry.StatementTitle1 = "Erdungssystem-Name";
      pointEntry.GuiType = PositionFinderEntry.GUITypeEnum.String;
      pointEntry.Priority = 0;

      CreateOrUpdatePositionFinderEntry(updateHelper, pointEntry);

      //Name - Erdungsleitung
      PositionFinderEntry conductorEntry = GetPositionFinderEntry(updateHelper, 3101, "Name - Erdungsleitung");
      conductorEntry.Name = "Name - Erdungsleitung";
      conductorEntry.TableName = "GD_GD_CONDUCTOR";
      conductorEntry.PrimaryKeyColumn = "FID";
      conductorEntry.GeometryColumn = "GEOM";
      conductorEntry.InputColumn1 = "NAME_NUMBER";
      conductorEntry.StatementTitle1 = "Erdungsleitung-Name";
      conductorEntry.GuiType = PositionFinderEntry.GUITypeEnum.String;
      conductorEntry.Priority = 0;

      CreateOrUpdatePositionFinderEntry(updateHelper, conductorEntry);

    }

    #region private static methods
    /// <summary>
    /// Contains is asked with the entry itself: an entry already in the finder is saved with
    /// Update, and a newly constructed one is added.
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
    /// The id is the key: when 3100 is present the stored entry is returned, otherwise a detached
    /// entry with that id and name is built that is not yet part of the finder.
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

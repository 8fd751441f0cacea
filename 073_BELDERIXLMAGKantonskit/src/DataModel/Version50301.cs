/*
 * Update step for this version that sets auto_label to 0 and active to 1 on the label definitions
 * with IDs 1201 and 1204.
 */
using System;
using Autodesk.Map.IM.Update;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Doc;
using Autodesk.Map.IM.Data.Doc.Topologies;
using Autodesk.Map.IM.Data.Jobs3;
using Autodesk.Map.IM.FeatureRules;
using log4net;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Data.UnitSupport;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    internal static class Version50301
    {
        internal static void SetVersion(DocumentStructure updateHelper)
        {

            if (updateHelper == null) throw new ArgumentNullException("updateHelper");

            // Each statement writes fixed values, so a repeated run leaves the same state, and an
            // ID without a row updates nothing. SetCantonsSettings.Create sends the same statement
            // for 1201.
            new Autodesk.Map.IM.Data.Provider.Command(
                    "update tb_label_def set auto_label = 0, active = 1 where id = 1201",
                    updateHelper.TBConnection)
                    .ExecuteNonQuery();

            new Autodesk.Map.IM.Data.Provider.Command(
                    "update tb_label_def set auto_label = 0, active = 1 where id = 1204",
                    updateHelper.TBConnection)
                    .ExecuteNonQuery();

        }
    }
}

/*
 * Defines a label showing the OUTPUT_TEXT of one WW_PI_SECTION row, placed along WW_LINE geometry
 * that shares the section's attribute FID. After the base update runs, UpdateLabel looks up the
 * stored definition and gives it a dialect-specific geometry query from the nested statement
 * class. It disables automatic labelling for SQLite, writes the definition back and sends a change
 * message.
 */
using System.Linq;
using BELDERIX.IM.API.DataModel;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Wastewater.DataModel.Views;

namespace BELDERIX.IM.CH.Wastewater.DataModel.LabelDefs
{
    internal class LabelDef2607 : LabelSQLBase
    {
        /// <summary>
        /// Shared by the Oracle, SQLite and PostgreSQL overrides. The row is chosen by FID against
        /// the $id token.
        /// </summary>
        private readonly string selectStatement = @"select OUTPUT_TEXT from WW_PI_SECTION where FID = $id";

        protected override string GetOracleSQL()
        {
            return selectStatement;
        }

        protected override string GetSQLiteSQL()
        {
            return selectStatement;
        }

        protected override string GetPostgreSQL()
        {
            return selectStatement;
        }

        public override void UpdateLabel(DocumentStructure updateHelper, long labelID)
        {
            base.UpdateLabel(updateHelper, labelID);
            GeomSelectStatement geomStmt = new GeomSelectStatement();
            LabelDef labeldef = updateHelper.TBConnection.LabelDefs[labelID];
            // An unknown labelID produces an info message with the id and an early return, so a
            // missing definition is never updated.
            if (labeldef == null)
            {
                updateHelper.SendUpdateInfoMessage(string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.norlavan20009msg, labelID));
                return;
            }

            // Every property change is made on the fetched definition before the single Update
            // call below.
            labeldef.GeomSelectStatement = geomStmt.GetGeomSQL(updateHelper.Connection);

            // Autobox is not working for sqlite!
            if (updateHelper.Connection.Identifier.DatabaseType == "SQLite")
            {
                labeldef.AutoLabel = false;
            }
            updateHelper.TBConnection.LabelDefs.Update(labeldef);
            updateHelper.SendUpdateInfoMessage(UpdateMessageType.ChangeInfo, string.Format(Autodesk.Map.IM.Update.Properties.Resources.msgAddedLabelDefinitionToLabelFeatureClass2, labeldef.Name, labeldef.Label.LabelFeatureClass.Name, new object[0]));

        }
        /// <summary>
        /// For Oracle and PostgreSQL, the geometry column merges all WW_LINE rows with the same
        /// FID_ATTR into one value per returned row. For SQLite, each line keeps its own geometry.
        /// </summary>
        private class GeomSelectStatement : SQLBase
        {
            protected override string GetOracleSQL()
            {
                return @"select FID, (select sdo_aggr_concat_lines(C.GEOM) from WW_LINE C where C.FID_ATTR = A.FID_ATTR) as GEOM from WW_LINE A where A.FID_ATTR = ?";
            }

            protected override string GetPostgreSQL()
            {
                return @"select FID, (select st_linemerge(C.GEOM) from WW_LINE C where C.FID_ATTR = A.FID_ATTR) as GEOM from WW_LINE A where A.FID_ATTR = ?";
            }

            protected override string GetSQLiteSQL()
            {
                return @"select FID, GEOM from WW_LINE where FID_ATTR = ?";
            }

            internal string GetGeomSQL(Autodesk.Map.IM.Data.Provider.Connection connection)
            {
                return GetSQL(connection);
            }
        }

    }
}

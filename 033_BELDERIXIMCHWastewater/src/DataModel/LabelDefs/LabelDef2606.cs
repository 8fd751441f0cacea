/*
 * Defines a label whose text is the INPUT_TEXT of one WW_PI_SECTION row and whose placement
 * geometry comes from WW_LINE rows that share an attribute FID. UpdateLabel first runs the base
 * update, then fetches the stored label definition and attaches the geometry query for the current
 * database. It switches automatic labelling off on SQLite, saves the definition and reports the
 * change.
 */
using System.Linq;
using BELDERIX.IM.API.DataModel;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.Provider;
using Autodesk.Map.IM.Update;
using BELDERIX.IM.CH.Wastewater.DataModel.Views;

namespace BELDERIX.IM.CH.Wastewater.DataModel.LabelDefs
{
    internal class LabelDef2606 : LabelSQLBase
    {
        /// <summary>
        /// One statement serves all three dialects, so each override below returns this field
        /// unchanged. The row is picked by matching FID against the $id token.
        /// </summary>
        private readonly string selectStatement = @"select INPUT_TEXT from WW_PI_SECTION where FID = $id";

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
            // If no definition is stored under labelID, an info message carrying the id is sent
            // and the method returns, so nothing below touches a null definition.
            if (labeldef == null)
            {
                updateHelper.SendUpdateInfoMessage(string.Format(BELDERIX.IM.CH.Wastewater.Properties.Resources.norlavan20009msg, labelID));
                return;
            }

            // Stores the text that GeomSelectStatement's GetSQL yields for this connection.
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
        /// On Oracle and PostgreSQL, each WW_LINE row for the bound FID_ATTR is paired with one
        /// geometry merged from every line of that FID_ATTR. SQLite returns each line's own
        /// geometry with no merging.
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

/*
 * Changes the select statement of label definition 1103 so that it returns the plot's DATE_CREATED
 * as day.month.year text for the plot whose FID matches. It then saves the definition through the
 * connection and writes a success or error message to the update log.
 */
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Data.MetaData;
using Autodesk.Map.IM.Update;
using System;
using Autodesk.Map.IM.Map;
using Autodesk.Map.IM.Forms;

namespace BELDERIX.LM.BE.Kantonskit.DataModel
{
    internal static class UpdatePlotLabels
    {

        internal static void UpdateLabels(DocumentStructure updateHelper)
        {
            if (updateHelper is null)
                throw new ArgumentNullException(nameof(updateHelper));

            try
            {
                LabelDef labelDef = updateHelper.TBConnection.LabelDefs[1103L];
                // The string has no C# $ prefix, so $id is stored literally in the SQL text.
                labelDef.SelectStatement = "SELECT TO_CHAR(DATE_CREATED, 'DD.MM.YYYY') FROM PLT_PLOT WHERE FID = $id";
                updateHelper.TBConnection.LabelDefs.Update(labelDef);

            updateHelper.SendUpdateInfoMessage(UpdateMessageType.LOG_INFO_MSG, $"Plot-Label Erstellungsdatum erfolgreich angepasst");
            }
            catch
            {
            updateHelper.SendUpdateInfoMessage(UpdateMessageType.LOG_ERROR_MSG, $"Plot-Label Erstellungsdatum konnte nicht angepasst werden.");
            }
        }
    }
}

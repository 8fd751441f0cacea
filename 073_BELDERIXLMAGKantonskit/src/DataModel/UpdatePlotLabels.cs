/*
 * Replaces the SQL behind two plot label definitions, each looked up by a fixed ID in the
 * connection's LabelDefs, and saves each through LabelDefs.Update. Each label is handled in its
 * own try block, so a failure on the first does not stop the second. Success and failure are both
 * reported as update messages.
 */
using System;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Update;

namespace BELDERIX.LM.AG.Kantonskit.DataModel
{
    internal static class UpdatePlotLabels
    {
        internal static void UpdateLabels(DocumentStructure updateHelper)
        {
            if (updateHelper == null)
            {
                throw new ArgumentNullException(nameof(updateHelper));
            }

            // Label Erstelldatum mit eigener SQL Logik versehen.
            // Erstellungsdatum ist nicht immer ersichtlich beim Plot. Datum steht im Zusatzlabel.
            try
            {
                LabelDef lbl_CreateDate = updateHelper.TBConnection.LabelDefs[1103L];
                // This is Oracle syntax: || joins the strings and TO_CHAR with 'YYYY' keeps only
                // the four-digit year of DATE_CREATED. The value is read from the PLT_PLOT row
                // whose FID matches $id.
                lbl_CreateDate.SelectStatement = "SELECT 'Ersterstellung ' || TO_CHAR(DATE_CREATED, 'YYYY') FROM PLT_PLOT WHERE FID = $id";
                updateHelper.TBConnection.LabelDefs.Update(lbl_CreateDate);
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info, "Plot-Label Erstellungsdatum erfolgreich angepasst", null);
            }
            catch
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, "Plot-Label Erstellungsdatum konnte nicht angepasst werden.", null);
            }

            // DossierProzessor aktuell nicht verfügbar.
            // Label neu mit eigener SQL Logik versehen.
            try
            {
                LabelDef lbl_UpdateDate = updateHelper.TBConnection.LabelDefs[1104L];
                // The format 'DD. FMMonth YYYY' gives the day, the full month name and the year.
                // FM drops the padding Oracle adds to month names, so no blanks follow the month.
                lbl_UpdateDate.SelectStatement = "SELECT 'Neuzeichnung vom ' || TO_CHAR(DATE_UPDATED, 'DD. FMMonth YYYY') FROM PLT_PLOT WHERE FID = $id";
                updateHelper.TBConnection.LabelDefs.Update(lbl_UpdateDate);
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Info, "Plot-Label Neuzeichnung erfolgreich angepasst", null);
            }
            catch
            {
                updateHelper.SendUpdateInfoMessage(UpdateMessageType.Error, "Plot-Label Neuzeichnung konnte nicht angepasst werden.", null);
            }
        }
    }
}

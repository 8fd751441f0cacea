/*
 * Validates that the NAME_NUMBER value in a dialog is unique. It hands the control, the record FID
 * and the classes to search to the shared UniqueChecker, together with the NAME_NUMBER attribute
 * and the matching texts for the empty and duplicate warnings.
 */
using System.Collections.Generic;
using Autodesk.Map.IM.Data;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.Events;
using BELDERIX.IM.API.Data;
using BELDERIX.IM.API.Functions;
using BELDERIX.IM.CH.Water.Properties;

namespace BELDERIX.IM.CH.Water.Functions
{
    internal static class UniqueNameChecker
    {
        internal static bool CheckIsUniqueDesignationName(Autodesk.Map.IM.Forms.DialogControls.Control nameControl, long toValidateFid, System.Action<Autodesk.Map.IM.Forms.DialogControls.Control, string> addWarning, TBConnection tbConnection, FeatureClass currentFeatureClass, bool checkInCurrentFeatureClassOnly, IEnumerable<string> toCheckFeatureClassNames, bool handleEmptyAsInvalid)
        {
            return UniqueChecker.CheckIsUnique(new UniqueCheckerSettings(nameControl, toValidateFid, addWarning, tbConnection, currentFeatureClass, checkInCurrentFeatureClassOnly, toCheckFeatureClassNames, handleEmptyAsInvalid, "NAME_NUMBER", Resources.genNameNumberIsEmptyWarning, Resources.genNameNumberAlreadyExistsWarning));
        }
        /// <summary>
        /// Passes without checking when the dialog has no record or is in SpatialModify mode.
        /// Otherwise checkInCurrentFeatureClassOnly is true exactly when the list holds a single
        /// name, for example only WA_SI_SITE.
        /// </summary>
        internal static bool CheckIsUniqueNameNumber(Dialog dialog, RecordCheckingEventArgs e, IEnumerable<string> toCheckFeatureClassNames, bool handleEmptyAsInvalid)
        {
            return !dialog.Record.Available || dialog.Mode == DialogMode.SpatialModify || CheckIsUniqueDesignationName(dialog.Controls.Item("NAME_NUMBER"), dialog.Record.Fid(), e.AddWarning, dialog.Connection, dialog.FeatureClass, System.Linq.Enumerable.Count(toCheckFeatureClassNames) == 1, toCheckFeatureClassNames, handleEmptyAsInvalid);
        }
    }
}

/*
 * Registers an AutoCAD command that looks up a specific data model code on the active document's
 * connection and, if it is present, exports a job table to Excel. Any failure, including a missing
 * code, is shown to the user and logged.
 */
using Autodesk.AutoCAD.Runtime;
using log4net;
using System;
using System.Linq;
using System.Windows;
using Autodesk.Map.IM.Data;
using BELDERIX.IM.CH.LandCH.Properties;
using LateBindingApi.Excel;

namespace BELDERIX.IM.CH.LandCH
{
    public class AcadCommands
    {
        public const string AC_COMMAND_MUTTABLE = "AC_MUTTABLE";

        [CommandMethod(AC_COMMAND_MUTTABLE)]
        public void Ac_MutTable()
        {
            try
            {
                var doc = ApplicationPlugIn.StaticApplication.Documents.Active;
                // The match needs all three code parts. When no code matches, the export is
                // skipped by throwing into the catch below.
                var dmc = doc.Connection.DataModelCodes.FirstOrDefault(c => c.Code.Company == 2 && c.Code.Code == 9 && c.Code.SubCode == 2);
                if (dmc == null)
                {
                    throw new ApplicationException(Resources.ExceptionNoLandCHDataModel);
                }

                var jt = new JobTableExcelExport();
                jt.CreateJobTable(doc.Connection);
            }
            catch (System.Exception e)
            {
                ApplicationPlugIn.StaticApplication.ShowErrorMessage(e, Resources.GenerateJobTable, e.Message);
                LogManager.GetLogger(GetType()).Error(e.Message, e);
            }
        }
    }
}

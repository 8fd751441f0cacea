using System;
using Autodesk.AutoCAD.Runtime;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.IM.AC.API.View;
using BELDERIX.IM.API.Modules.Properties;

namespace BELDERIX.IM.API.Modules.AcMapToAcad
{
    /// <summary>
    /// Map to AutoCAD: AC_MAPTOACAD asks for the export settings in the dialog; the export runs
    /// after the command has ended. The settings are static, so they are kept for the session and
    /// shared by every drawing.
    /// </summary>
    public class Commands
    {
        private static AcMapToAcad_DataObject m_dataObject = new AcMapToAcad_DataObject();

        [CommandMethod("AC_MAPTOACAD")]
        public void Ac_MapToAcad()
        {
            try
            {
                // A scale of zero or less means none was chosen yet, so the current view scale is
                // offered.
                m_dataObject.IScaleOri = ViewScale.GetViewScaleRounded();
                if (m_dataObject.IScale <= 0)
                {
                    m_dataObject.IScale = m_dataObject.IScaleOri;
                }

                Ac_MapToAcad formDlg = new Ac_MapToAcad(ref m_dataObject);
                if (formDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    AcHelper.SendStringToExecuteD("Ac_MapToAcad_DoIt");
                }
            }
            catch (System.Exception exc)
            {
                AcHelper.ErrorToCmdLine(exc);
            }
        }

        /// <summary>
        /// Zooms to the chosen window first (a queued command), so the export queued after it sees
        /// the final view.
        /// </summary>
        [CommandMethod("Ac_MapToAcad_DoIt", CommandFlags.NoHistory | CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_DoIt()
        {
            if (m_dataObject.SelectionType == AcMapToAcad_DataObject.ESelectionType.UseSelectedWindow && !m_dataObject.ExtentsSelectedWindow.IsEmpty())
            {
                m_dataObject.ExtentsSelectedWindow.ZoomCommand();
            }
            AcHelper.SendStringToExecuteD("Ac_MapToAcad_Direct_Start");
        }

        /// <summary>
        /// Exports the current map at the chosen scale into the file; the view scale is set back
        /// afterwards.
        /// </summary>
        [CommandMethod("Ac_MapToAcad_Direct_Start", CommandFlags.NoHistory)]
        public void Ac_MapToAcad_Direct_Start()
        {
            bool scaleChanged = m_dataObject.UseScale && m_dataObject.IScale != m_dataObject.IScaleOri;
            try
            {
                if (scaleChanged)
                {
                    ViewScale.SetViewScale(m_dataObject.IScale);
                }
                AcHelper.WriteMessageToCmdLine("Export...");

                string dwtFilePath = m_dataObject.DwtFilePath?.FullName ?? string.Empty;
                int result = MapToAcadArxWrapper.ExportDWG(m_dataObject.CreateXData, false, m_dataObject.SaveFilePath.FullName, (int)m_dataObject.SaveFormat, dwtFilePath);
                AcHelper.WriteMessageToCmdLine(result == 0
                    ? $"{m_dataObject.SaveFilePath.FullName} ({(m_dataObject.SaveFormatIsDXF ? "DXF" : "DWG")}{m_dataObject.SaveFormatForSaveAs.Replace('_', ' ')})"
                    : $"Export failed ({result}): {m_dataObject.SaveFilePath.FullName}");
            }
            catch (System.Exception exc) when (exc is DllNotFoundException || exc is EntryPointNotFoundException)
            {
                AcHelper.WriteMessageToCmdLine($"{Resources.AcMapToAcadErrMsgPluginLoad} {exc.Message}");
            }
            finally
            {
                if (scaleChanged)
                {
                    ViewScale.SetViewScale(m_dataObject.IScaleOri);
                }
            }
        }
    }
}

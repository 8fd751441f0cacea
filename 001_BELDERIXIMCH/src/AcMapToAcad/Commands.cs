/*
 * Exports the current drawing to a separate DWG or DXF file as a chain of AutoCAD commands. Each
 * step starts the next by passing its name to Ac.SendStringToExecuteD or to a document's
 * SendStringToExecute, rather than calling it. AC_MAPTOACAD restores saved settings from the
 * registry, shows the dialog and, on OK, starts Ac_MapToAcad_DoIt, which zooms and scales the view
 * and hands over to Ac_MapToAcad_Direct. That writes the export file through MapToAcadArxWrapper;
 * Ac_MapToAcad_ProcessDrawing then restores the view scale and may open the result, where
 * Ac_MapToAcad_Extension erases what lies outside the chosen window and may save and close it.
 * Every step shares one static data object, so the settings carry over into the newly opened
 * document.
 */
using System;
using System.Collections.Generic;
using System.IO;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;


using BELDERIX.IM.CH.AcadUtil;
using Exception = System.Exception;


namespace BELDERIX.IM.CH.AcMapToAcad
{
    // This class is instantiated by AutoCAD for each document when
    // a command is called by the user the first time in the context
    // of a given document. In other words, non static data in this class
    // is implicitly per-document!
    public class Commands
    {
        /// <summary>
        /// Static, so unlike instance data it is shared by every Commands instance and therefore by
        /// every document. This is what lets commands running in the opened export document see the
        /// settings chosen in the source document's dialog.
        /// </summary>
        static AcMapToAcad_DataObject m_dataObject;


        // register path
        private const string AC_Path = @"Software\BELDERIX\SwissApps";
        /// <summary>
        /// Appended to AC_Path to form the HKEY_CURRENT_USER subkey that readRegistry and
        /// writeRegistry use.
        /// </summary>
        private const String acMapToAcad = @"\AcMapToAcad";
 

        /// <summary>
        /// Runs once, before the first command of this class. The filter map must be filled here
        /// because CreateCommandString indexes it. An exception thrown here, such as a duplicate
        /// key in the map, surfaces as a TypeInitializationException on first use.
        /// </summary>
        static Commands() 
        {
            m_dataObject = new AcMapToAcad_DataObject();

            saveFormatFileBrowseFilterMap = new Dictionary<SaveFormat, string>();
            init_saveFormatFileBrowseFilterMap();
        }

        [CommandMethod("AC_MAPTOACAD")]
        public void Ac_MapToAcad()
        {
            try
            {
                // The current drawing's extents are recorded before the dialog opens.
                m_dataObject.ExtentsCurrentSelection.GetDrawingExtents();

                // Settings saved by the previous run overwrite the data object's values. Anything
                // missing in the registry keeps its current value.
                readRegistry();

                // Overrides the SpatialFilter value just restored from the registry, so the dialog
                // always opens on the current-selection mode.
                m_dataObject.SelectionType = AcMapToAcad_DataObject.eSelectionType.UseCurrentSelection;

                // get and set the actual viewscale
                m_dataObject.IScaleOri = ViewScale.GetViewScaleRounded();

                // An unset scale falls back to the live view scale. For example, a saved or
                // default scale of 0 with a rounded view scale of 500 gives 500.
                if (m_dataObject.IScale <= 0)
                {
                    m_dataObject.IScale = m_dataObject.IScaleOri;
                }

                // The dialog edits the shared data object in place, so its choices are what the
                // queued commands later read.
                Ac_MapToAcad formDlg = new Ac_MapToAcad(ref m_dataObject);

                // The export chain starts only on OK. On cancel, nothing else is queued.
                if (formDlg.ShowDialog() == System.Windows.Forms.DialogResult.OK)
                {
                    Ac.SendStringToExecuteD("Ac_MapToAcad_DoIt");
                }

                // Settings are saved whether the dialog was confirmed or cancelled. They are not
                // saved if anything above threw.
                writeRegistry();
            }
            catch (Exception exc)
            {
                Ac.ErrorToCmdLine(exc);
            }
        }

        [CommandMethod("Ac_MapToAcad_ZoomWindow", CommandFlags.NoHistory |
                                                    CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_ZoomWindow()
        {
            // Zooms only for window selection with a non-empty window, so other modes leave the
            // view alone. It is called both in the source document from DoIt and in the opened
            // export file from Ac_MapToAcad_Extension.
            if (m_dataObject.SelectionType == AcMapToAcad_DataObject.eSelectionType.UseSelectedWindow)
            {
                if (!m_dataObject.ExtentsSelectedWindow.IsEmpty())
                {
                    m_dataObject.ExtentsSelectedWindow.ZoomCommand();
                }
            }
        }

        [CommandMethod("Ac_MapToAcad_DoIt", CommandFlags.NoHistory |
                                            CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_DoIt()
        {
            // The zoom to the window happens now; the scale change and the export are queued to
            // run after this command.
            if (AcMapToAcad_DataObject.eSelectionType.UseSelectedWindow == m_dataObject.SelectionType)
            {
                Ac_MapToAcad_ZoomWindow();
            }
            if (m_dataObject.UseScale)
            {
                Ac.SendStringToExecuteD(@"Ac_MapToAcad_SetViewScaleWithZoom");
            }
            Ac.SendStringToExecuteD("Ac_MapToAcad_Direct");
        }

        [CommandMethod("Ac_MapToAcad_WriteViewScale", CommandFlags.NoHistory |
                                                        CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_WriteViewScale()
        {
        }

        [CommandMethod("Ac_MapToAcad_SetViewScale", CommandFlags.NoHistory |
                                                    CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_SetViewScale()
        {
            // Unused scale settings leave the view untouched.
            if (m_dataObject.UseScale)
            {
                ViewScale.SetViewScale(m_dataObject.IScale);
            }
        }

        [CommandMethod("Ac_MapToAcad_SetViewScaleWithZoom", CommandFlags.NoHistory |
                                                            CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_SetViewScaleWithZoom()
        {
            if (m_dataObject.UseScale)
            {
                // The zoom factor is the ratio of the current rounded scale to the target scale.
                // For example, a current scale of 1000 and an IScale of 500 give 2.0.
                double factor = ((double)ViewScale.GetViewScaleRounded() / (double)m_dataObject.IScale);
                EditorUtils.ZoomScale(factor);
            }
        }

        [CommandMethod("Ac_MapToAcad_ApplyViewScaleOri", CommandFlags.NoHistory |
                                                        CommandFlags.NoInternalLock)]
        public bool Ac_MapToAcad_ApplyViewScaleOri()
        {
            // Returns true only when the view scale was actually changed back. That happens only
            // if UseScale is set and the original scale differs from IScale, and
            // ProcessWithoutWindow saves only in that case.
            bool ret = false;
            if(m_dataObject.UseScale && m_dataObject.IScaleOri != m_dataObject.IScale)
            {
                ViewScale.SetViewScale(m_dataObject.IScaleOri);
                ret = true;
            }
            return ret;
        }

        [CommandMethod("Ac_MapToAcad_OpenDocEnd", CommandFlags.NoHistory |
                                                    CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_OpenDocEnd()
        {
            // In AutoCAD's Document.SendStringToExecute the three flags are activate,
            // wrapUpInactiveDoc and echoCommand. Here the cancel command runs in the active
            // document without activating it.
            Ac.mdiActiveDocument.SendStringToExecute("Ac_MapToAcad_acedCancel\n", false, true, false);
        }

        [CommandMethod("Ac_MapToAcad_Write_MdiActiveDocument", CommandFlags.NoHistory |
                                                    CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_Write_MdiActiveDocument()
        {
            // The label is right-aligned in 25 characters, so "MdiActiveDocument", at 17
            // characters, gets 8 leading spaces.
            Ac.WriteMessageToCmdLine(string.Format("{0,25}: {1}", "MdiActiveDocument",Ac.mdiActiveDocument.Name));
        }

        [CommandMethod("Ac_MapToAcad_acedCancel", CommandFlags.NoHistory |
                                                    CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_acedCancel()
        {
            AcUtilsUnmanaged.acedPostCommand("");
        }


        #region Processing
        [CommandMethod("Ac_MapToAcad_ProcessDrawing",
                        CommandFlags.NoHistory |
                        CommandFlags.NoInternalLock)]
        public void Ac_MapToAcad_ProcessDrawing()
        {
            try
            {
                // Restores the original view scale in the source document before anything else.
                // This undoes the change made by Ac_MapToAcad_SetViewScaleWithZoom when scaling
                // was on.
                Ac_MapToAcad_ApplyViewScaleOri();

                // With the current selection and no request to open the result, the exported file
                // needs no further processing.
                if (AcMapToAcad_DataObject.eSelectionType.UseCurrentSelection == m_dataObject.SelectionType && !m_dataObject.OpenAfterCreated)
                {
                    return;
                }

                    // Nothing happens if the export produced no file.
                    FileInfo fileSaved = new FileInfo(m_dataObject.SaveFilePath.FullName);
                    if (fileSaved.Exists)
                    {
                        Document doc = Ac.mdiActiveDocument;

                        // The second argument is DocumentCollection.Open's forReadOnly flag, so
                        // the export is opened writable and can be trimmed and saved.
                        Document docSaved = Ac.documentManager.Open(m_dataObject.SaveFilePath.FullName, false);
                        // Queued in the newly opened document with activation and echo on. The
                        // original document then gets Ac_MapToAcad_OpenDocEnd, so both documents
                        // have follow-up work.
                        docSaved.SendStringToExecute("Ac_MapToAcad_Extension\n", true, false, true);

                        doc.SendStringToExecute("Ac_MapToAcad_OpenDocEnd\n", true, false, false);
                    }
            }
            catch (Exception exc)
            {
                Ac.ErrorToCmdLine(exc);
            }
        }

        [CommandMethod("Ac_MapToAcad_Extension",
                        CommandFlags.NoHistory |
                        CommandFlags.NoInternalLock |
                        CommandFlags.NoActionRecording)]
        public void Ac_MapToAcad_Extension()
        {
            // Runs inside the opened export document. The zoom uses the window stored in the
            // shared data object.
            Ac_MapToAcad_ZoomWindow();
            Ac.SendStringToExecuteD("Ac_MapToAcad_Extension_make");
        }

        [CommandMethod("Ac_MapToAcad_Extension_make", CommandFlags.NoHistory |
                                                        CommandFlags.NoInternalLock |
                                                        CommandFlags.NoActionRecording)]
        public void Ac_MapToAcad_Extension_make()
        {
            try
            {
                // Only a non-empty selected window leads to trimming. Every other case goes to
                // ProcessWithoutWindow.
                if (AcMapToAcad_DataObject.eSelectionType.UseSelectedWindow == m_dataObject.SelectionType)
                {
                    if (!m_dataObject.ExtentsSelectedWindow.IsEmpty())
                    {
                        WExtents ext = m_dataObject.ExtentsSelectedWindow;
                        // The window outline goes either into a polyline on the configured layer
                        // or through WExtents.Draw. Ac_MapToAcad_Extension_Clip locks that same
                        // layer name.
                        if (m_dataObject.DrawExtents)
                        {
                            ext.CreatePolyline(m_dataObject.DrawExtentsLayerName);
                        }
                        else
                        {
                            ext.Draw();
                        }

                        // and delete all objects outside or crossing them
                        EditorUtils.EraseEntitiesOutside(ext);
                        // Erasing runs in two passes, for entities outside the window and for
                        // entities that do not cross it, before any clip is queued.
                        EditorUtils.EraseEntitiesNotCrossed(ext);

                        if (m_dataObject.Clip)
                        {
                            // Clipping is queued, not run directly, so it happens after this
                            // command returns.
                            Ac.SendStringToExecuteD("Ac_MapToAcad_Extension_Clip");
                        }

                        AcUtilsUnmanaged.Invoke_ZoomExtents();

                        // Saving and closing happen here only when neither clipping nor keeping
                        // the file open was requested. Otherwise the document stays open at this
                        // point.
                        if (!m_dataObject.Clip && !m_dataObject.OpenAfterCreated)
                        {
                            SaveDocument();
                            // The save is queued first, so "_no" answers the close prompt without
                            // discarding the saved result.
                            Ac.SendStringToExecuteD("(command \"_close\" \"_no\")");
                        }
                    }
                    else
                    {
                        ProcessWithoutWindow();
                    }
                }
                else
                {
                    ProcessWithoutWindow();
                }
            }
            catch (Exception exc)
            {
                Ac.ErrorToCmdLine(exc);
            }
        }

        private void ProcessWithoutWindow()
        {
            // Saves only if restoring the original view scale changed the drawing.
            if (Ac_MapToAcad_ApplyViewScaleOri())
            {
                SaveDocument();
            }

            // Without the open option, the export document is closed without a further save. With
            // it, the document stays open and only the cancel command is posted.
            if (!m_dataObject.OpenAfterCreated)
            {
                Ac.SendStringToExecuteD("(command \"_close\" \"_no\")");
            }
            else
            {
                Ac.mdiActiveDocument.SendStringToExecute("Ac_MapToAcad_acedCancel\n", false, true, false);
            }
        }

        [CommandMethod("Ac_MapToAcad_Extension_Clip",
                        CommandFlags.NoHistory |
                        CommandFlags.NoInternalLock |
                        CommandFlags.NoActionRecording)]
        public void Ac_MapToAcad_Extension_Clip()
        {
            if (AcMapToAcad_DataObject.eSelectionType.UseSelectedWindow == m_dataObject.SelectionType)
            {
                if (!m_dataObject.ExtentsSelectedWindow.IsEmpty())
                {
                    WExtents ext = m_dataObject.ExtentsSelectedWindow;

                    // Locks the layer of the window polyline that Ac_MapToAcad_Extension_make
                    // created, but only when that polyline was drawn.
                    if (m_dataObject.DrawExtents)
                    {
                        AcLayer layer = new AcLayer(m_dataObject.DrawExtentsLayerName);
                        layer.setLocked(true);
                    }

                    // MapTrim gets the window and whether the document is to stay open.
                    EditorUtils.MapTrim(ext, m_dataObject.OpenAfterCreated);
                }
            }
        }


        private void SaveDocument()
        {
            string strCommand = string.Empty;

            // Has three cases: k2013_dwg uses a plain quick save, any other DWG format uses
            // _saveas with a format name, and DXF uses _saveas with extra version arguments.
            if (!m_dataObject.SaveFormatIsDXF)
            {
                if (SaveFormat.k2013_dwg == m_dataObject.SaveFormat)
                {
                    Ac.SendStringToExecuteD("_qsave");
                    Ac.SendEscape();
                    return;
                }

                FileInfo fileSaved = new FileInfo(m_dataObject.SaveFilePath.FullName);

                strCommand = "(command \"_saveas\" ";
                // Backslashes become forward slashes because backslash is an escape character in
                // AutoLISP strings. With a format value F and path C:\out\a.dwg, this gives
                // (command "_saveas" "F" "C:/out/a.dwg"), plus "_yes" if the file exists.
                strCommand += "\"" + m_dataObject.SaveFormatForSaveAs + "\" \"" + m_dataObject.SaveFilePath.FullName.Replace('\\', '/') + "\"";
                // "_yes" is appended only when the target exists, to answer the overwrite prompt.
                // An extra answer with no prompt would be misread.
                if (fileSaved.Exists)
                {
                    strCommand += " \"_yes\"";
                }
                strCommand += ")";
                Ac.SendStringToExecuteD(strCommand);
                Ac.SendEscape();
            }
            else
            {
                FileInfo fileSaved = new FileInfo(m_dataObject.SaveFilePath.FullName);

                // Builds the DXF form, (command "_saveas" "_dxf" "_Version" "F" "16" "path"),
                // where F is the SaveFormatForSaveAs value and "16" is passed as fixed text.
                strCommand = "(command \"_saveas\" \"_dxf\" \"_Version\" ";
                strCommand += "\"" + m_dataObject.SaveFormatForSaveAs + "\" ";
                strCommand += "\"16\" ";
                strCommand += "\"" + m_dataObject.SaveFilePath.FullName.Replace('\\', '/') + "\"";
                if (fileSaved.Exists)
                {
                    strCommand += " \"_yes\"";
                }
                strCommand += ")";
                Ac.SendStringToExecuteD(strCommand);
                Ac.SendEscape();
            }
        }
        #endregion Processing


        //
        // edit template names here if changed
        // 
        internal const String exportOptionEditableGlobalName = "Editable";
        internal const String exportOptionVisualGlobalName    = "Visual";
        internal const String xdataOptionYesGlobalName = "Yes";
        internal const String xdataOptionNoGlobalName = "No";

        internal const String fileExtensionDWG = ".dwg";
        internal const String fileExtensionDXF = ".dxf";
        internal const String fileExtensionDWT = ".dwt";

        internal const String fileBrowseFilterDwg2018GlobalName = "Dwg2018";
        internal const String fileBrowseFilterDxf2018GlobalName = "Dxf2018";
        internal const String fileBrowseFilterDwg2013GlobalName = "Dwg2013";
        internal const String fileBrowseFilterDxf2013GlobalName = "Dxf2013";
        internal const String fileBrowseFilterDwg2010GlobalName = "Dwg2010";
        internal const String fileBrowseFilterDxf2010GlobalName = "Dxf2010";
        internal const String fileBrowseFilterDwg2007GlobalName = "Dwg2007";
        internal const String fileBrowseFilterDxf2007GlobalName = "Dxf2007";
        internal const String fileBrowseFilterDwg2004GlobalName = "Dwg2004";
        internal const String fileBrowseFilterDxf2004GlobalName = "Dxf2004";
        internal const String fileBrowseFilterDwg2000GlobalName = "Dwg2000";
        internal const String fileBrowseFilterDxf2000GlobalName = "Dxf2000";

        /// <summary>
        /// Maps each SaveFormat value to the option name CreateCommandString writes after the
        /// export option. A SaveFormat missing from the map makes that lookup throw
        /// KeyNotFoundException.
        /// </summary>
        internal static Dictionary<SaveFormat, string> saveFormatFileBrowseFilterMap;

        private static void init_saveFormatFileBrowseFilterMap()
        {
            // Twelve entries, one DWG and one DXF for each of six years. Dictionary.Add throws on
            // a repeated key, so each SaveFormat may appear only once.
            saveFormatFileBrowseFilterMap.Add(SaveFormat.k2018_dwg, fileBrowseFilterDwg2018GlobalName);
            saveFormatFileBrowseFilterMap.Add(SaveFormat.k2018_dxf, fileBrowseFilterDxf2018GlobalName);
            saveFormatFileBrowseFilterMap.Add(SaveFormat.k2013_dwg, fileBrowseFilterDwg2013GlobalName);
            saveFormatFileBrowseFilterMap.Add(SaveFormat.k2013_dxf, fileBrowseFilterDxf2013GlobalName);
            saveFormatFileBrowseFilterMap.Add(SaveFormat.k2010_dwg, fileBrowseFilterDwg2010GlobalName);  
            saveFormatFileBrowseFilterMap.Add(SaveFormat.k2010_dxf, fileBrowseFilterDxf2010GlobalName);
            saveFormatFileBrowseFilterMap.Add(SaveFormat.k2007_dwg, fileBrowseFilterDwg2007GlobalName);
            saveFormatFileBrowseFilterMap.Add(SaveFormat.k2007_dxf, fileBrowseFilterDxf2007GlobalName);
            saveFormatFileBrowseFilterMap.Add(SaveFormat.k2004_dwg, fileBrowseFilterDwg2004GlobalName);
            saveFormatFileBrowseFilterMap.Add(SaveFormat.k2004_dxf, fileBrowseFilterDxf2004GlobalName);
            saveFormatFileBrowseFilterMap.Add(SaveFormat.k2000_dwg, fileBrowseFilterDwg2000GlobalName);
            saveFormatFileBrowseFilterMap.Add(SaveFormat.k2000_dxf, fileBrowseFilterDxf2000GlobalName);

        }

        [CommandMethod("Ac_MapToAcad_Direct", CommandFlags.NoHistory)]
        public void Ac_MapToAcad_Direct()
        {
            // Deletes any previous export now, so the existence check in
            // Ac_MapToAcad_ProcessDrawing can only find a file written by this run.
            FileInfo fileSaved = new FileInfo(m_dataObject.SaveFilePath.FullName);
            if (fileSaved.Exists)
            {
                fileSaved.Delete();
            }

            // Queued in this order: the export must finish before Ac_MapToAcad_ProcessDrawing
            // looks for its file.
            Ac.SendStringToExecuteD("Ac_MapToAcad_Direct_Start");

            Ac.SendStringToExecuteD("Ac_MapToAcad_ProcessDrawing");
        }

        [CommandMethod("Ac_MapToAcad_Direct_Start", CommandFlags.NoHistory)]
        public void Ac_MapToAcad_Direct_Start()
        {
            FileInfo fileSaved = new FileInfo(m_dataObject.SaveFilePath.FullName);
            if (fileSaved.Exists)
            {
                fileSaved.Delete();
            }
            Ac.WriteMessageToCmdLine("Export...\n");

            string dwtFilePath = String.Empty;

            // With no template set, an empty path is passed to the exporter.
            if (m_dataObject.DwtFilePath != null)
            {
                dwtFilePath = m_dataObject.DwtFilePath.FullName;
            }

            // SaveFormat is passed to the wrapper as its integer value.
            MapToAcadArxWrapper.ExportDWG(m_dataObject.CreateXData, false, m_dataObject.SaveFilePath.FullName, (int)m_dataObject.SaveFormat, dwtFilePath);
        }

        [CommandMethod("Ac_MapToAcad_Send", CommandFlags.NoHistory)]
        public void Ac_MapToAcad_Send()
        {
            // An alternative to Ac_MapToAcad_Direct that drives the -MapToACAD command line
            // instead of the wrapper. It likewise clears any old file before starting.
            FileInfo fileSaved = new FileInfo(m_dataObject.SaveFilePath.FullName);
            if (fileSaved.Exists)
            {
                fileSaved.Delete();
            }

            string commandString = CreateCommandString();

            bool wrapUpInactiveDoc = false;
            bool wrapUpActiveDoc = true;
            bool sendCommandEvents = true;

            // Despite the local names, Document.SendStringToExecute takes activate,
            // wrapUpInactiveDoc and echoCommand in that order.
            Ac.mdiActiveDocument.SendStringToExecute((commandString),
                                                        wrapUpInactiveDoc,
                                                        wrapUpActiveDoc,
                                                        sendCommandEvents);

            Ac.SendStringToExecuteD("Ac_MapToAcad_ProcessDrawing");
        }

        private string CreateCommandString()
        {
            String command = null;

            // pass 1 specify the map to acad command
            command = string.Format("_-MapToACAD _{0}", exportOptionEditableGlobalName);

            // pass3 specify the output file info
            command += string.Format(" _{0} \"{1}\" _{2} ", saveFormatFileBrowseFilterMap[m_dataObject.SaveFormat],
                                                            m_dataObject.SaveFilePath.FullName,
                                                            m_dataObject.CreateXData? xdataOptionYesGlobalName : xdataOptionNoGlobalName);

            if (m_dataObject.DwtFilePath != null)
            {
                // The FileInfo itself is concatenated here, so its ToString text is used rather
                // than FullName as elsewhere.
                command = command + "\"" + m_dataObject.DwtFilePath + "\"";
            }
            command = command + " ";

            return command;
        }

        

        #region Registry

        private void readRegistry()
        {
            // CreateSubKey opens the key, or creates it on first use. Values that are absent come
            // back null and leave the data object unchanged.
            Microsoft.Win32.RegistryKey rkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(AC_Path + acMapToAcad);

            // A failed cast or parse jumps to the catch block and skips every later value. For
            // example, an unknown SaveFormat name leaves SpatialFilter, Scale and UseScale unread.
            try
            {
                string tmp = (string)rkey.GetValue("DwtFilePath");
                if (!string.IsNullOrEmpty(tmp))
                {
                    m_dataObject.DwtFilePath = new FileInfo(tmp);
                }

                tmp = (string)rkey.GetValue("SaveFilePath");
                if (!string.IsNullOrEmpty(tmp))
                {
                    m_dataObject.SaveFilePath = new FileInfo(tmp);
                }

                object o = rkey.GetValue("OpenAfterCreated");
                if (o != null)
                {
                    // The flag is only ever set to true. A stored "False" leaves the existing
                    // value as it is.
                    if ("True" == (string)o)
                    {
                        m_dataObject.OpenAfterCreated = true;
                    }
                }

                o = rkey.GetValue("SaveFormat");
                if (o != null)
                {
                    // writeRegistry stores enums through RegistryKey.SetValue as their name text,
                    // which Enum.Parse reads back here.
                    m_dataObject.SaveFormat = (SaveFormat)Enum.Parse(typeof(SaveFormat), (string)o);
                }

                o = rkey.GetValue("SpatialFilter");
                if (o != null)
                {
                    m_dataObject.SelectionType = (AcMapToAcad_DataObject.eSelectionType)Enum.Parse(typeof(AcMapToAcad_DataObject.eSelectionType), (string)o);
                }

                o = rkey.GetValue("Scale");
                if (o != null)
                {
                    // Scale is written as an int and so stored as a DWORD, which comes back boxed
                    // as int for this cast.
                    m_dataObject.IScale = (int)o;
                }

                o = rkey.GetValue("UseScale");
                if (o != null)
                {
                    if ("True" == (string)o)
                    {
                        m_dataObject.UseScale = true;
                    }
                }
            }
            catch (Exception exc)
            {
                Ac.ErrorToCmdLine(exc, "Reading Registry AcMapToAcad");
            }
        }

        private void writeRegistry()
        {
            Microsoft.Win32.RegistryKey rkey = Microsoft.Win32.Registry.CurrentUser.CreateSubKey(AC_Path + acMapToAcad);

            // A missing template is stored as an empty string, which readRegistry skips on the
            // next run.
            if (m_dataObject.DwtFilePath == null || string.IsNullOrEmpty(m_dataObject.DwtFilePath.FullName))
            {
                rkey.SetValue("DwtFilePath", string.Empty);
            }
            else
            {
                rkey.SetValue("DwtFilePath", m_dataObject.DwtFilePath.FullName);
            }

            if (string.IsNullOrEmpty(m_dataObject.SaveFilePath.FullName))
            {
                rkey.SetValue("SaveFilePath", string.Empty);
            }
            else
            {
                rkey.SetValue("SaveFilePath", m_dataObject.SaveFilePath.FullName);
            }

            // Booleans and enums passed to SetValue are stored as their ToString text, such as
            // "True" or a member name. This is the form readRegistry compares against and parses.
            rkey.SetValue("OpenAfterCreated", m_dataObject.OpenAfterCreated);
            rkey.SetValue("SaveFormat", m_dataObject.SaveFormat);
            rkey.SetValue("SpatialFilter", m_dataObject.SelectionType);
            rkey.SetValue("Scale", m_dataObject.IScale);
            rkey.SetValue("UseScale", m_dataObject.UseScale);
        }

        #endregion
    }
}

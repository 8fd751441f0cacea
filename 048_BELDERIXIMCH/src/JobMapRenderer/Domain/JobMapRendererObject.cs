/*
 * Works out which job map renderer configuration file to use, loads it as a JM_Renderer against
 * the LM_JobMapRenderer.xsd schema, and falls back to built-in defaults when it cannot be read.
 * JobMapRendererSettings drives the flow. It first calls read_TBSettings, which sets
 * jmSettingsPath from the document's dependent settings, then from MapSys settings, then from a
 * sample path under the application root, and creates a sample file from JobMapRendererDefaults if
 * none exists there. The file is then deserialized, and configurations marked 1.0.1 or with no
 * version get missing property label styles added and are written back as 1.0.2. The
 * jmSettingsPath field is the state these steps share, so read_TBSettings has to run before the
 * file is read.
 */
using System;
using System.IO;
using System.Windows;
using Autodesk.Map.IM.Config;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using BELDERIX.AC.API.AcUtils;
using BELDERIX.IM.CH.JobMapRenderer.Properties;
using BELDERIX.IM.CH.JobMapRenderer.Serialization;
using BELDERIX.IM.CH.JobMapRenderer.Settings;
using Application = Autodesk.Map.IM.Forms.Application;

namespace BELDERIX.IM.CH.JobMapRenderer.Domain
{
    /// <summary>
    /// Its only state is the resolved path, and every JobMapRendererSettings call resolves that
    /// path again, so one instance can be reused.
    /// </summary>
    public sealed class JobMapRendererObject
    {
        /// <summary>
        /// Theme and key under which MapSys settings may hold the configuration file path; only
        /// read_TBSettingsMAPSYS uses them.
        /// </summary>
        private const string SETTINGS_THEMA = "AC_JOBMAPRENDERER";
        private const string SETTINGS_KEY = "JMRCONFIGFILE";
        /// <summary>
        /// Empty until read_TBSettings runs; afterwards it holds the resolved configuration path
        /// that JMSettingsPath exposes.
        /// </summary>
        private string jmSettingsPath = string.Empty;

        public JobMapRendererObject()
        { }

        /// <summary>
        /// Setttings CH-Job_Map-Renderer
        /// </summary>
        public string JMSettingsPath
        {
            get
            {
                return this.jmSettingsPath;
            }
        }

        /// <summary>
        /// Default-settings JM_Renderer
        /// </summary>
        /// <returns>JM_Renderer</returns>
        public JM_Renderer JobMapRendererDefaults()
        {
            // Builds a fresh object graph on each call, but reuses objects inside it. The
            // overline, underline and frame made for intersection labels are also the ones
            // referenced by the old, new and modified property labels, so changing one of them in
            // memory changes all of them.
            var jm_Renderer = new JM_Renderer();

            #region MarkDeletedFeatures

            // Lists the point and line feature classes whose deleted features get marked; both end
            // up as string arrays on mDf.
            var mDf = new JM_RendererMarkDeletedFeatures();
            string[] jm_RendererPointFeatures =
            {
                "LM_OW_BOUNDARYPOINT",
                "LM_CP_PCP",
            };
            var jm_RendererLineFeatures =
                new System.Collections.Generic.List<string>
                    {
                        "LM_OW_REAL_ESTATE_L",
                        "LM_OW_MINE_L",
                        "LM_OW_DPR_L", //seit 2009
                        "LM_OW_DPR", //bis 2009
                        "LM_OW_MINE",
                        "LM_LC_SURFACE_L",
                        "LM_SO_SURFACE_ELEMENT",
                        "LM_SO_SURFACE_ELEMENT_L",
                        "LM_SO_LINE_ELEMENT"
                    };

            mDf.PointFeatureClasses = jm_RendererPointFeatures;
            mDf.LineFeatureClasses = jm_RendererLineFeatures.ToArray();

            jm_Renderer.MarkDeletedFeatures = mDf;

            #endregion

            #region IntersectionAreaLabels

            // Intersection labels keep every decoration at its default-constructed state; nothing
            // here switches a line or frame on.
            var iAL = new JM_RendererIntersectionAreaLabels();
            var jmTxt_IAL = new JM_TextProperties();
            var jm_Overline_IAL = new JM_Overline();
            var jm_Midline_IAL = new JM_Midline();
            var jm_Underline_IAL = new JM_Underline();

            var jm_Frame_IAL = new JM_Frame();
            jmTxt_IAL.JM_Overline = jm_Overline_IAL;
            jmTxt_IAL.JM_Midline = jm_Midline_IAL;
            jmTxt_IAL.JM_Underline = jm_Underline_IAL;
            jmTxt_IAL.JM_Frame = jm_Frame_IAL;

            iAL.JM_TextProperties = jmTxt_IAL;

            jm_Renderer.IntersectionAreaLabels = iAL;

            #endregion

            #region PropertyAreaLabels

            var pAL = new JM_RendererPropertyAreaLabels();
            //OldArea
            var oA = new JM_RendererPropertyAreaLabelsOldArea();
            // Old areas are italic text in colour index 7, crossed by a drawn midline in colour
            // index 1.
            var jmTxt_OA = new JM_TextProperties();
            jmTxt_OA.Italic = true;
            jmTxt_OA.ColorIndex = 7;

            var jm_Midline = new JM_Midline();
            jm_Midline.DrawLine = true;
            jm_Midline.ColorIndex = 1;

            jmTxt_OA.JM_Overline = jm_Overline_IAL;
            jmTxt_OA.JM_Midline = jm_Midline;
            jmTxt_OA.JM_Underline = jm_Underline_IAL;
            jmTxt_OA.JM_Frame = jm_Frame_IAL;

            oA.JM_TextProperties = jmTxt_OA;
            //NewArea
            var nA = new JM_RendererPropertyAreaLabelsNewArea();
            // New areas are italic text in colour index 1 with a drawn underline in colour index
            // 1.
            var jmTxt_NA = new JM_TextProperties();
            jmTxt_NA.Italic = true;
            jmTxt_NA.ColorIndex = 1;
            var jm_UnderlineNA = new JM_Underline();
            jm_UnderlineNA.DrawLine = true;
            jm_UnderlineNA.ColorIndex = 1;

            jmTxt_NA.JM_Overline = jm_Overline_IAL;
            jmTxt_NA.JM_Midline = jm_Midline_IAL;
            jmTxt_NA.JM_Underline = jm_UnderlineNA;
            jmTxt_NA.JM_Frame = jm_Frame_IAL;

            nA.JM_TextProperties = jmTxt_NA;

            //NewLabel
            var nL = new JM_RendererPropertyAreaLabelsNewLabel();
            
            // NewLabel gets the very same text properties object as NewArea, and OldLabel below
            // gets OldArea's, so each pair stays styled identically in memory.
            nL.JM_TextProperties = jmTxt_NA;

            //OldLabel
            var oL = new JM_RendererPropertyAreaLabelsOldLabel();
            oL.JM_TextProperties = jmTxt_OA;

            //MidfiedLabel
            var mL = new JM_RendererPropertyAreaLabelsModifiedLabel();
            // Modified labels are upright text in colour index 1 that share the old area's drawn
            // midline object.
            var jmTxt_ML = new JM_TextProperties();
            jmTxt_ML.ColorIndex = 1;
            jmTxt_ML.JM_Overline = jm_Overline_IAL;
            jmTxt_ML.JM_Midline =  jm_Midline;
            jmTxt_ML.JM_Underline = jm_Underline_IAL;
            jmTxt_ML.JM_Frame = jm_Frame_IAL;
            mL.JM_TextProperties = jmTxt_ML;

            pAL.OldArea = oA;
            pAL.NewArea = nA;
            pAL.OldLabel = oL;
            pAL.NewLabel = nL;
            pAL.ModifiedLabel = mL;
            
            jm_Renderer.PropertyAreaLabels = pAL;

            #endregion
            return jm_Renderer;
        }

        /// <returns>JM_Renderer</returns>
        public JM_Renderer JobMapRendererSettings(Document tbDocument)
        {
            string path;
            string filename = null;
            
            // Has to come first: it sets jmSettingsPath and may create a sample file at that path,
            // which the read below relies on.
            read_TBSettings(tbDocument);

            //read Configs
            #region Attempt to read default settings
            FileInfo fi = new FileInfo(this.jmSettingsPath);
            // The path is split into directory and name here and joined again inside
            // readSchemaSettings.
            path = fi.DirectoryName + "\\";
            filename = fi.Name;

            JM_Renderer jmRendererConfigs = this.readSchemaSettings(path, filename);

            // Null stands for an empty name, a missing file or a missing schema. The defaults are
            // then used only in memory and are not written to disk.
            if (jmRendererConfigs == null)
                jmRendererConfigs = JobMapRendererDefaults();
            #endregion

            #region Update settings
            else if (jmRendererConfigs.FileVersion == "1.0.1" || string.IsNullOrEmpty(jmRendererConfigs.FileVersion))
            {
                
                // The upgrade branch only runs for a file that was actually read. Version 1.0.1
                // and files without a version are upgraded; any other version is returned as read.
                var jm_Overline = new JM_Overline();
                var jm_Midline = new JM_Midline();
                var jm_Underline = new JM_Underline();
                var jm_Frame = new JM_Frame();
                // The version is raised before the labels are checked, so the saved file carries
                // 1.0.2 even when no label had to be added.
                jmRendererConfigs.FileVersion = "1.0.2";

                var jm_MidlineEO = new JM_Midline();
                jm_MidlineEO.DrawLine = true;
                jm_MidlineEO.ColorIndex = 1;
                var jm_UnderlineNewModified = new JM_Underline();
                jm_UnderlineNewModified.DrawLine = true;
                jm_UnderlineNewModified.ColorIndex = 1;

                // A label is filled in only when it or its text properties are missing, so styles
                // already in the file are kept. These upgrade styles differ from
                // JobMapRendererDefaults: new labels are upright with a drawn underline, old
                // labels use colour 7 with a drawn midline, and modified labels use colour 7 with
                // a drawn underline.
                if (jmRendererConfigs.PropertyAreaLabels.NewLabel == null || jmRendererConfigs.PropertyAreaLabels.NewLabel.JM_TextProperties == null)
                {
                    var newLabel = new JM_RendererPropertyAreaLabelsNewLabel();
                    var jmTxtNL = new JM_TextProperties();
                    jmTxtNL.ColorIndex = 1;
                    jmTxtNL.JM_Overline = jm_Overline;
                    jmTxtNL.JM_Midline = jm_Midline;
                    jmTxtNL.JM_Underline = jm_UnderlineNewModified;
                    jmTxtNL.JM_Frame = jm_Frame;
                    newLabel.JM_TextProperties = jmTxtNL;
                    jmRendererConfigs.PropertyAreaLabels.NewLabel = newLabel;
                }
                if (jmRendererConfigs.PropertyAreaLabels.OldLabel == null || jmRendererConfigs.PropertyAreaLabels.OldLabel.JM_TextProperties == null)
                {
                    var oldLabel = new JM_RendererPropertyAreaLabelsOldLabel();
                    var jmTxtOL = new JM_TextProperties();
                    jmTxtOL.ColorIndex = 7;
                    jmTxtOL.JM_Overline = jm_Overline;
                    jmTxtOL.JM_Midline = jm_MidlineEO;
                    jmTxtOL.JM_Underline = jm_Underline;
                    jmTxtOL.JM_Frame = jm_Frame;
                    oldLabel.JM_TextProperties = jmTxtOL;
                    jmRendererConfigs.PropertyAreaLabels.OldLabel = oldLabel;
                }
                if (jmRendererConfigs.PropertyAreaLabels.ModifiedLabel == null || jmRendererConfigs.PropertyAreaLabels.ModifiedLabel.JM_TextProperties == null )
                {
                    var modifiedLabel = new JM_RendererPropertyAreaLabelsModifiedLabel();
                    var jmTxtML = new JM_TextProperties();
                    jmTxtML.ColorIndex = 7;
                    jmTxtML.JM_Overline = jm_Overline;
                    jmTxtML.JM_Midline = jm_Midline;
                    jmTxtML.JM_Underline = jm_UnderlineNewModified;
                    jmTxtML.JM_Frame = jm_Frame;
                    modifiedLabel.JM_TextProperties = jmTxtML;
                    jmRendererConfigs.PropertyAreaLabels.ModifiedLabel = modifiedLabel;
                }
                // The upgrade is written back to the file it was read from. When
                // writeSchemaSettings returns false it has already printed its own message, and
                // the upgraded object is still returned.
                string ndFile = path + filename;
                if (writeSchemaSettings(ndFile, ref jmRendererConfigs))
                {
                    AcHelper.WriteMessageToCmdLine(string.Format("\n{0}: \n{1}",
                                                                 "Configurationsfile JM_Renderer updated to Version '1.0.2'", ndFile));
                }

            }
            #endregion
            return jmRendererConfigs;
        }

        /// <param name="dir">directory in whitch the file with filename is</param>
        /// <param name="fileName">filename (only file name, not path)</param>
        /// <returns>JM_Renderer</returns>
        private JM_Renderer readSchemaSettings(string dir, string fileName)
        {
            // Returns null whenever the configuration cannot be read, which the caller takes as
            // the signal to use the defaults; a missing file or schema is also reported on the
            // command line.
            string schemafile = "LM_JobMapRenderer.xsd";

            // An empty file name is rejected without any message.
            if (fileName.Length == 0)
                return null;

            //Filepath
            FileInfo fi = new FileInfo(dir + fileName);

            //Wenn JobMaprenderer-Konfiglatei nicht gefunden wird, dann performbeenden und Fehlermeldung
            if (!fi.Exists)
            {
                AcHelper.WriteMessageToCmdLine(string.Format("{0}: \n{1}", Resources.File_not_found, fi.FullName));
                AcHelper.WriteMessageToCmdLine(string.Format("{0}", Resources.JobMapRenderer__Defaults_will_be_used));
                return null;
            }

            //Einstellungen deserialisieren
            var readschema = SerializerHelps.getSchemaStream(schemafile, false);

            if (readschema == null)
            {
                AcHelper.WriteMessageToCmdLine(string.Format("{0}: {1}", "Schema_not_found", schemafile));
                return null;
            }
            var reader = new StreamReader(readschema);
            var ser = new Serializer<JM_Renderer>(reader);
            var jm_Renderer = ser.Deserialize(fi.FullName);
            //filestreams schließen
            readschema.Close();
            reader.Close();
            return jm_Renderer;
        }
        /// <summary>
        /// Methode, die die Konfigurationsdatei für den CH-Jobmaprenderer Schreibt.
        /// Version 1.0.2.
        /// </summary>
        /// <param name="filePath">Path to Configurationfile</param>
        /// <param name="aJM_Renderer">Reference to Object</param>
        /// <returns>Returns TRUE if the file was written.</returns>
        private bool writeSchemaSettings(string filePath, ref JM_Renderer aJM_Renderer)
        {
            // Only overwrites a file that already exists and never creates one, unlike
            // CreateJobMapRendererSampleSettingsFile. The ref parameter is only read here.
            FileInfo fi = new FileInfo(filePath);
            //Wenn JobMaprenderer-Konfiglatei nicht gefunden wird, dann performbeenden und Fehlermeldung
            if (!fi.Exists)
            {
                AcHelper.WriteMessageToCmdLine(string.Format("{0}: \n{1}", "Configurationfile JM_Renderer not found",
                                                             filePath));
                return false;
            }
            string schemafile = "LM_JobMapRenderer.xsd";
            var schemaStream = SerializerHelps.getSchemaStream(schemafile, false);
            if (schemaStream == null)
            {
                AcHelper.WriteMessageToCmdLine(string.Format("{0}: {1}", "Schema_not_found", schemafile));
                return false;
            }
            var reader = new StreamReader(schemaStream);
            var ser = new Serializer<JM_Renderer>(reader);
            ser.Serialize(fi.FullName, aJM_Renderer);
            //filestreams schließen
            schemaStream.Close();
            reader.Close();

            return true;
        }

        private void read_TBSettings(Document tbDocument)
        {
            // Set when the stored path was absent or could not be loaded, so the resolved path is
            // saved back to the dependent settings at the end.
            bool hasBeenUpdated = false;
            JMR_Settings jmrSettings;
            // read settings for current dependency
            jmrSettings = JMR_Settings.GetInstance(tbDocument, Dependency.Dependent);

            // If no settings instance exists, the fallbacks below still resolve a path, but
            // nothing gets saved.
            if (jmrSettings != null)
            {
                // A failed load clears the path, so the fallbacks below take over even if a stale
                // value was there.
                if (jmrSettings.LoadSettings(Dependency.Dependent))
                {
                    this.jmSettingsPath = jmrSettings.SettingsPathName;
                }
                else
                {
                    this.jmSettingsPath = string.Empty;
                    hasBeenUpdated = true;
                }
            }

            // Fallback order is the path stored in MapSys settings, then the sample file under the
            // application root. The folder is appended straight to RootDirectory, so that value
            // has to end with a separator.
            if (string.IsNullOrEmpty(this.jmSettingsPath))
            {
                this.jmSettingsPath = read_TBSettingsMAPSYS();
                if (string.IsNullOrEmpty(this.jmSettingsPath))
                {
                    string dir = Application.Active.RootDirectory;
                    dir += @"Template\Modules\Land Management CH\CH\";
                    this.jmSettingsPath = dir + "JobMapRenderer_Sample.xml";
                }
                hasBeenUpdated = true;
            }

            // A missing file is created from the defaults. After this step the path normally
            // points to an existing file that readSchemaSettings can load.
            FileInfo fi = new FileInfo(this.jmSettingsPath);
            if (!fi.Exists)
            {
                NotifyUser();
                this.CreateJobMapRendererSampleSettingsFile(this.jmSettingsPath);
            }

            // Saving happens only after the file exists, so the stored path refers to a file that
            // was found or just created.
            if (hasBeenUpdated && jmrSettings != null)
            {
                jmrSettings.SettingsPathName = this.jmSettingsPath;
                jmrSettings.Save(Dependency.Dependent);
            }
        }

        /// <summary>
        /// The message box always appears. The command-line copy, followed by an empty line, is
        /// written only when the running product is MAP. Environment.NewLine fills the first
        /// placeholder of the resource text.
        /// </summary>
        private void NotifyUser()
        {
            string sMessage = string.Format(Resources.JobMapRendererObject_MsgDefaultJobDefinitionIsUsed, Environment.NewLine);
            if (this.IsMapConnected())
            {
                AcHelper.WriteMessage(sMessage);
                AcHelper.WriteMessage(string.Empty);
            }
            MessageBox.Show(
                sMessage,
                Resources.genModulName,
                MessageBoxButton.OK,
                MessageBoxImage.Information);
        }

        private bool IsMapConnected()
        {
            return ProductInfo.CurrentlyRunning == Product.MAP;
        }

        /// <summary>
        /// This function reads settings saved in MapSys.
        /// </summary>
        private string read_TBSettingsMAPSYS()
        {
            // Returns an empty string when there is no connection, no settings object or no stored
            // key, or when anything throws. read_TBSettings takes that as the cue to fall back to
            // the sample path.
            Application parent = Application.Active;
            Dependency dep = Dependency.Dependent;

            try
            {
                if (parent.Connection == null)
                    return string.Empty;

                if (parent.Settings == null)
                    return string.Empty;

                string SettingsPath = string.Empty;
                
                // Exists is checked first, so ReadString is only called for a key that is stored.
                if (((SettingsBase)parent.Settings).Exists(SETTINGS_THEMA, SETTINGS_KEY, dep))
                    SettingsPath = ((SettingsBase)parent.Settings).ReadString(SETTINGS_THEMA, SETTINGS_KEY, dep);
                

                return SettingsPath;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Writes a fresh JobMapRendererDefaults graph to the given path with the same schema and
        /// serializer that readSchemaSettings uses, so the new file can be read back by it.
        /// </summary>
        private void CreateJobMapRendererSampleSettingsFile(string filePathName)
        {
            JM_Renderer jm_Renderer = JobMapRendererDefaults();
            //schema from (resource, next to application executable or in current directory)
            var readschema = SerializerHelps.getSchemaStream("LM_JobMapRenderer.xsd", false);

            var reader = new StreamReader(readschema);
            var ser = new Serializer<JM_Renderer>(reader);
            ser.Serialize(filePathName, jm_Renderer);

            readschema.Close();
            reader.Close();

        }
    }
}

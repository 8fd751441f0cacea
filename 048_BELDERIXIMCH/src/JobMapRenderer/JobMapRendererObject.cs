/*
 * Supplies the renderer configuration as a JM_Renderer object graph. It finds the configuration
 * file path in a fixed order: first the document's settings object, then an application setting
 * stored under a theme and key, then a sample file below the application root. If the file at that
 * path is missing, it warns the user and writes a sample file built from the in-code defaults. The
 * file is then read through a serializer built on an XSD schema. A failed read falls back to the
 * in-code defaults. Files marked "1.0.1" or with no version have missing label sections filled in,
 * are marked "1.0.2" and are written back.
 */
#pragma warning disable
using System;
using System.Collections.Generic;
using System.Linq;


using Autodesk.Map.IM.Graphic;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Settings;
using Autodesk.Map.IM.Forms.UserControls;
using BELDERIX.IM.CH.JobMapRendererSerial;
using BELDERIX.IM.CH.DynamicLabels.DynamicLabelObjects;
using BELDERIX.IM.CH.LandCH.Properties;
using BELDERIX.IM.CH.LandCH;
using BELDERIX.IM.CH.LandCH.PropertyGeometry;
using BELDERIX.IM.CH.AcadUtil;
using System.IO;
using Autodesk.Map.IM.Config;
using BELDERIX.IM.CH.JobMapRenderer.Properties;
using System.Windows;

namespace BELDERIX.IM.CH.JobMapRenderer
{
    public sealed class JobMapRendererObject
    {
        /// <summary>
        /// The theme and key under which read_TBSettingsMAPSYS looks up a stored path, with the
        /// graphic catalogue dependency.
        /// </summary>
        private const string SETTINGS_THEMA = "AC_JOBMAPRENDERER";
        private const string SETTINGS_KEY = "JMRCONFIGFILE";
        /// <summary>
        /// Stays empty until read_TBSettings runs; after that it holds the resolved configuration
        /// file path that JMSettingsPath returns.
        /// </summary>
        private string jmSettingsPath = string.Empty;

        public string JMSettingsPath
        {
            get
            {
                return jmSettingsPath;
            }
        }
        /// <summary>
        /// Builds the configuration entirely in code. It is used when the file cannot be read, and
        /// it is also what CreateJobMapRendererSampleSettingsFile writes to disk.
        /// </summary>
        public JM_Renderer JobMapRendererDefaults()
        {
            JM_Renderer aJM_RendererDefault = new JM_Renderer();
            JM_RendererMarkDeletedFeatures aJM_RendererMarkDeletedFeatures = new JM_RendererMarkDeletedFeatures();

            // Feature class names whose point and line features MarkDeletedFeatures covers.
            string[] str_PointFC = { "LM_OW_BOUNDARYPOINT", "LM_CP_PCP" };
            List<string> str_LineFC = new List<string>();
            str_LineFC.Add("LM_OW_REAL_ESTATE_L");
            str_LineFC.Add("LM_OW_MINE_L");
            str_LineFC.Add("LM_OW_DPR_L");
            str_LineFC.Add("LM_OW_DPR");
            str_LineFC.Add("LM_OW_MINE");
            str_LineFC.Add("LM_LC_SURFACE_L");
            str_LineFC.Add("LM_SO_SURFACE_ELEMENT");
            str_LineFC.Add("LM_SO_SURFACE_ELEMENT_L");
            str_LineFC.Add("LM_SO_LINE_ELEMENT");
            aJM_RendererMarkDeletedFeatures.PointFeatureClasses = str_PointFC;
            aJM_RendererMarkDeletedFeatures.LineFeatureClasses = str_LineFC.ToArray();
            aJM_RendererDefault.MarkDeletedFeatures = aJM_RendererMarkDeletedFeatures;


            // These overline, midline, underline and frame objects are created once and reused by
            // reference in several text properties below. Changing a field on one of them changes
            // it for every text property that holds it.
            JM_RendererIntersectionAreaLabels aJM_RendererIntersectionAreaLabels = new JM_RendererIntersectionAreaLabels();
            JM_TextProperties aJM_TextProperties = new JM_TextProperties();
            JM_Overline aJM_Overline = new JM_Overline();
            JM_Midline aJM_Midline = new JM_Midline();
            JM_Underline aJM_Underline = new JM_Underline();
            JM_Frame aJM_Frame = new JM_Frame();

            aJM_TextProperties.JM_Overline = aJM_Overline;
            aJM_TextProperties.JM_Midline = aJM_Midline;
            aJM_TextProperties.JM_Underline = aJM_Underline;
            aJM_TextProperties.JM_Frame = aJM_Frame;
            aJM_RendererIntersectionAreaLabels.JM_TextProperties = aJM_TextProperties;
            aJM_RendererDefault.IntersectionAreaLabels = aJM_RendererIntersectionAreaLabels;



            JM_RendererPropertyAreaLabels aJM_RendererPropertyAreaLabels = new JM_RendererPropertyAreaLabels();

            // OldArea and OldLabel share one text property object: italic, color index 7, with a
            // midline drawn in color index 1.
            JM_RendererPropertyAreaLabelsOldArea aOldArea = new JM_RendererPropertyAreaLabelsOldArea();
            JM_TextProperties aTextProperties7 = new JM_TextProperties();
            aTextProperties7.Italic = true;
            aTextProperties7.ColorIndex = 7;
            JM_Midline aMidline1 = new JM_Midline();
            aMidline1.DrawLine = true;
            aMidline1.ColorIndex = 1;
            aTextProperties7.JM_Overline = aJM_Overline;
            aTextProperties7.JM_Midline = aMidline1;
            aTextProperties7.JM_Underline = aJM_Underline;
            aTextProperties7.JM_Frame = aJM_Frame;
            aOldArea.JM_TextProperties = aTextProperties7;

            JM_RendererPropertyAreaLabelsNewArea aNewArea = new JM_RendererPropertyAreaLabelsNewArea();
            // NewArea and NewLabel share this object: italic, color index 1, with an underline
            // drawn in color index 1.
            JM_TextProperties aTextProperties1 = new JM_TextProperties();
            aTextProperties1.Italic = true;
            aTextProperties1.ColorIndex = 1;
            JM_Underline aUnline1 = new JM_Underline();
            aUnline1.DrawLine = true;
            aUnline1.ColorIndex = 1;
            aTextProperties1.JM_Overline = aJM_Overline;
            aTextProperties1.JM_Midline = aJM_Midline;
            aTextProperties1.JM_Underline = aUnline1;
            aTextProperties1.JM_Frame = aJM_Frame;
            aNewArea.JM_TextProperties = aTextProperties1;

            JM_RendererPropertyAreaLabelsNewLabel aNewLabel = new JM_RendererPropertyAreaLabelsNewLabel();
            aNewLabel.JM_TextProperties = aTextProperties1;
            
            JM_RendererPropertyAreaLabelsOldLabel aOldLabel = new JM_RendererPropertyAreaLabelsOldLabel();
            aOldLabel.JM_TextProperties = aTextProperties7;
            
            JM_RendererPropertyAreaLabelsModifiedLabel aAppendedLabel = new JM_RendererPropertyAreaLabelsModifiedLabel();
            JM_TextProperties aTextProperties2 = new JM_TextProperties();
            aTextProperties2.ColorIndex = 1;
            aTextProperties2.JM_Overline = aJM_Overline;
            aTextProperties2.JM_Midline = aMidline1;
            aTextProperties2.JM_Underline = aJM_Underline;
            aTextProperties2.JM_Frame = aJM_Frame;


            aJM_RendererPropertyAreaLabels.OldArea = aOldArea;
            aJM_RendererPropertyAreaLabels.NewArea = aNewArea;
            aJM_RendererPropertyAreaLabels.OldLabel = aOldLabel;
            aJM_RendererPropertyAreaLabels.NewLabel = aNewLabel;
            aJM_RendererPropertyAreaLabels.ModifiedLabel = aAppendedLabel;
            aJM_RendererDefault.PropertyAreaLabels = aJM_RendererPropertyAreaLabels;
            
            return aJM_RendererDefault;
        }

        /// <summary>
        /// read_TBSettings must run first, because it sets jmSettingsPath and may create the file.
        /// Without that, jmSettingsPath would still be empty here.
        /// </summary>
        public JM_Renderer JobMapRendererSettings(Document tbDocument)
        {
            string schemaFilePath = null;
            string schemaFileName = null;
            read_TBSettings(tbDocument);
            // The path is split into a folder with a trailing backslash and a file name, and
            // readSchemaSettings joins them again. For example, "C:\cfg\JM.xml" becomes "C:\cfg\"
            // and "JM.xml".
            FileInfo aFileInfo = new FileInfo(jmSettingsPath);
            schemaFilePath = aFileInfo.DirectoryName + "\\";
            schemaFileName = aFileInfo.Name;

            JM_Renderer aJM_RendererSettings = readSchemaSettings(schemaFilePath, schemaFileName);
            if (aJM_RendererSettings == null)
            {
                // A failed read uses the in-code defaults in memory only; the file on disk is left
                // unchanged.
                aJM_RendererSettings = JobMapRendererDefaults();
            }
            else
            {
                // Only "1.0.1" or a null or empty version triggers the upgrade. "1.0.2" or any
                // other value is returned as read.
                if (aJM_RendererSettings.FileVersion == "1.0.1" || String.IsNullOrEmpty(aJM_RendererSettings.FileVersion))
                {
                    //Update the Version of the FileFormat
                    aJM_RendererSettings.FileVersion = "1.0.2";

                    //Add new objects if they are missing in file
                    //Normally this is not the case, because the file will be validated against the XSD-schema while reading
                    JM_Overline aJM_Overline = new JM_Overline();
                    // Fresh shared sub-objects, as in the defaults. aMidline1 and aUnline1 draw
                    // their line in color index 1.
                    JM_Midline aJM_Midline = new JM_Midline();
                    JM_Underline aJM_Underline = new JM_Underline();
                    JM_Frame aJM_Frame = new JM_Frame();
                    JM_Midline aMidline1 = new JM_Midline();
                    aMidline1.DrawLine = true;
                    aMidline1.ColorIndex = 1;
                    JM_Underline aUnline1 = new JM_Underline();
                    aUnline1.DrawLine = true;
                    aUnline1.ColorIndex = 1;

                    // Each label that is missing, or has no text properties, is replaced, and
                    // existing labels are kept. NewLabel gets color 1 with an underline, OldLabel
                    // gets color 7 with a midline, and ModifiedLabel gets color 7 with an
                    // underline. Unlike the defaults, none of them is italic.
                    if ((aJM_RendererSettings.PropertyAreaLabels.NewLabel == null)
                        || (aJM_RendererSettings.PropertyAreaLabels.NewLabel.JM_TextProperties == null))
                    {
                        JM_RendererPropertyAreaLabelsNewLabel aNewLabel = new JM_RendererPropertyAreaLabelsNewLabel();
                        JM_TextProperties aTextProperties1 = new JM_TextProperties();
                        aTextProperties1.ColorIndex = 1;
                        aTextProperties1.JM_Overline = aJM_Overline;
                        aTextProperties1.JM_Midline = aJM_Midline;
                        aTextProperties1.JM_Underline = aUnline1;
                        aTextProperties1.JM_Frame = aJM_Frame;
                        aNewLabel.JM_TextProperties = aTextProperties1;
                        aJM_RendererSettings.PropertyAreaLabels.NewLabel = aNewLabel;
                    }

                    if ((aJM_RendererSettings.PropertyAreaLabels.OldLabel == null)
                        || (aJM_RendererSettings.PropertyAreaLabels.OldLabel.JM_TextProperties == null))
                    {
                        JM_RendererPropertyAreaLabelsOldLabel aOldLabel = new JM_RendererPropertyAreaLabelsOldLabel();
                        JM_TextProperties aTextProperties7 = new JM_TextProperties();
                        aTextProperties7.ColorIndex = 7;
                        aTextProperties7.JM_Overline = aJM_Overline;
                        aTextProperties7.JM_Midline = aMidline1;
                        aTextProperties7.JM_Underline = aJM_Underline;
                        aTextProperties7.JM_Frame = aJM_Frame;
                        aOldLabel.JM_TextProperties = aTextProperties7;
                        aJM_RendererSettings.PropertyAreaLabels.OldLabel = aOldLabel;
                    }

                    if ((aJM_RendererSettings.PropertyAreaLabels.ModifiedLabel == null)
                        || (aJM_RendererSettings.PropertyAreaLabels.ModifiedLabel.JM_TextProperties == null))
                    {
                        JM_RendererPropertyAreaLabelsModifiedLabel aModifiedLabel = new JM_RendererPropertyAreaLabelsModifiedLabel();
                        JM_TextProperties aTextProperties7 = new JM_TextProperties();
                        aTextProperties7.ColorIndex = 7;
                        aTextProperties7.JM_Overline = aJM_Overline;
                        aTextProperties7.JM_Midline = aJM_Midline;
                        aTextProperties7.JM_Underline = aUnline1;
                        aTextProperties7.JM_Frame = aJM_Frame;
                        aModifiedLabel.JM_TextProperties = aTextProperties7;
                        aJM_RendererSettings.PropertyAreaLabels.ModifiedLabel = aModifiedLabel;
                    }

                    // Writing the file back stores "1.0.2", so later loads skip this block. The
                    // message is printed only when the write succeeded.
                    String filePath = schemaFilePath + schemaFileName;
                    Boolean isWriteScheme = writeSchemaSettings(filePath, ref aJM_RendererSettings);
                    if (isWriteScheme)
                    {
                        Ac.WriteMessageToCmdLine(String.Format("\n{0}: \n{1}", "Configurationsfile JM_Renderer updated to Version '1.0.2'",filePath ));
                    }
                }
            }

            return aJM_RendererSettings;
        }

        /// <summary>
        /// Returns null on an empty file name, a missing file or a missing schema. A missing file
        /// also tells the user that the defaults will be used.
        /// </summary>
        private JM_Renderer readSchemaSettings(String dir, String fileName)
        {
            JM_Renderer aJM_Renderer = null;
            String schemaName = "LM_JobMapRenderer.xsd";
            if (fileName.Length == 0)
            {
                return null;
            }
            
            FileInfo aFileInfo = new FileInfo(dir + fileName);
            if (!aFileInfo.Exists)
            {
                Ac.WriteMessageToCmdLine(string.Format("{0}: \n{1}", Resources.File_not_found, aFileInfo.FullName));
                Ac.WriteMessageToCmdLine(string.Format("{0}", Resources.JobMapRenderer__Defaults_will_be_used));
                return null;
            }
            // The schema is fetched by name from SerializerHelps. A null stream stops the read
            // before anything is deserialized.
            Stream myStream = SerializerHelps.getSchemaStream(schemaName, false);
            if (myStream == null)
            {
                Ac.WriteMessageToCmdLine(String.Format("{0}: {1}", "Schema_not_found", schemaName));
                return null;
            }

            StreamReader myStreamReader = new StreamReader(myStream);
            Serializer<JM_Renderer> mySerializer = new Serializer<JM_Renderer>(myStreamReader);
            // The serializer is built over a reader on the schema stream and reads the file from
            // its full path.
            aJM_Renderer = mySerializer.Deserialize(aFileInfo.FullName);
            myStream.Close();
            myStreamReader.Close();
            return aJM_Renderer;
        }

        /// <summary>
        /// Overwrites only a file that already exists. It returns false when the file or the schema
        /// is missing, and true after Serialize returns.
        /// </summary>
        private Boolean writeSchemaSettings(string filePath, ref JM_Renderer aJM_Renderer)
        {
            FileInfo aFileInfo = new FileInfo(filePath);
            if (!aFileInfo.Exists)
            {
                Ac.WriteMessageToCmdLine(String.Format("{0}: \n{1}", "Configurationfile JM_Renderer not found", filePath));
                return false;
            }

            String schemaName = "LM_JobMapRenderer.xsd";

            Stream myStream = SerializerHelps.getSchemaStream(schemaName, false);
            if (myStream == null)
            {
                Ac.WriteMessageToCmdLine(String.Format("{0}: {1}", "Schema_not_found", schemaName));
                return false;
            }
            StreamReader myStreamReader = new StreamReader(myStream);
            Serializer<JM_Renderer> mySerializer = new Serializer<JM_Renderer>(myStreamReader);

            mySerializer.Serialize(aFileInfo.FullName, aJM_Renderer);
            myStream.Close();
            myStreamReader.Close();
            return true;

        }

        /// <summary>
        /// read settings from TB settings
        /// </summary>
        /// <param name="tbDocument"></param>
        private void read_TBSettings(Document tbDocument)
        {
            // Set when the path did not come from a loaded settings object and must be stored back
            // into it.
            bool bSavetoMAPSYS = false;

            // If GetInstance returns null, a fallback path still sets bSavetoMAPSYS, but the save
            // step is skipped because there is no settings object to store into.
            JMR_Settings myJMR_Settings = (JMR_Settings)JMR_Settings.GetInstance(tbDocument, Autodesk.Map.IM.Settings.Dependency.GraphicCatalogue);
            if (myJMR_Settings != null)
            {
                // If LoadSettings succeeds, its path is used even when it is empty, and an empty
                // path still falls through to the fallbacks below. If it fails, the path is
                // cleared and marked to be saved.
                if (myJMR_Settings.LoadSettings(Autodesk.Map.IM.Settings.Dependency.GraphicCatalogue))
                {
                    jmSettingsPath = myJMR_Settings.SettingsPathName;
                }
                else
                {
                    jmSettingsPath = String.Empty;
                    bSavetoMAPSYS = true;
                }
            }

            // The fallbacks run in order: the stored application setting, then the sample file
            // below the application root. The root directory is joined as a plain string, so
            // "D:\App\" gives "D:\App\Template\Modules\Land Management
            // CH\CH\JobMapRenderer_Sample.xml".
            if (string.IsNullOrEmpty(jmSettingsPath))
            {
                jmSettingsPath = read_TBSettingsMAPSYS();
                if (String.IsNullOrEmpty(jmSettingsPath))
                {
                    Autodesk.Map.IM.Forms.Application application = Autodesk.Map.IM.Forms.Application.Active;
                    string rootDir = application.RootDirectory;
                    rootDir += @"Template\Modules\Land Management CH\CH\";
                    jmSettingsPath = rootDir + "JobMapRenderer_Sample.xml";
                }
                bSavetoMAPSYS = true;
            }

            //wenn file nicht gefunden wird, erzeuge sample 
            FileInfo fi = new FileInfo(jmSettingsPath);
            // Any path whose file does not exist, including one that came from the settings, gets
            // a fresh sample file with the defaults. The reader that runs next then finds a file.
            if (!fi.Exists)
            {
                //write warning to command prompt
                NotifyUser();
                //create sample settings file physically
                CreateJobMapRendererSampleSettingsFile(jmSettingsPath);
            }

            // Storing the resolved path lets the next call get it straight from LoadSettings.
            if (bSavetoMAPSYS && myJMR_Settings != null)
            {
                myJMR_Settings.SettingsPathName = jmSettingsPath;
                myJMR_Settings.Save(Autodesk.Map.IM.Settings.Dependency.GraphicCatalogue);
            }
        }

        /// <summary>
        /// The resource text receives a newline as its argument {0}. It goes to the command line
        /// only when Map is running, while the message box always appears and blocks until the user
        /// closes it.
        /// </summary>
        private void NotifyUser()
        {
            // commandline and MessageBox
            string msg = string.Format(Properties.Resources.JobMapRendererObject_MsgDefaultJobDefinitionIsUsed, Environment.NewLine);
            if (IsMapConnected())
            {
                Ac.WriteMessage(msg);
                Ac.WriteMessage(string.Empty);
            }
            MessageBox.Show(msg, Properties.Resources.genModulName, MessageBoxButton.OK, MessageBoxImage.Asterisk);
        }

        private bool IsMapConnected()
        {
            return ProductInfo.CurrentlyRunning == Product.Map;
        }

        /// <summary>
        /// Returns an empty string when there is no connection, no settings, no stored key, or on
        /// any exception; the caller treats empty as not configured.
        /// </summary>
        private string read_TBSettingsMAPSYS()
        {
            const Dependency DEPENDENCY = Autodesk.Map.IM.Settings.Dependency.GraphicCatalogue;
            Autodesk.Map.IM.Forms.Application application = Autodesk.Map.IM.Forms.Application.Active;

            try
            {
                if (null == application.Connection) return string.Empty;
                if (null == application.Settings) return string.Empty;

                string aDir = string.Empty;
                if (application.Settings.Exists(SETTINGS_THEMA, SETTINGS_KEY, DEPENDENCY))
                {
                        aDir = application.Settings.ReadString(SETTINGS_THEMA, SETTINGS_KEY, DEPENDENCY);
                }
                return aDir;
            }
            catch
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Called only when the file is missing. It serializes the in-code defaults to the given
        /// path through the same schema used for reading.
        /// </summary>
        private void CreateJobMapRendererSampleSettingsFile(string filePathName)
        {
            //Create Default Settings
            JM_Renderer aJM_RendererDefault = JobMapRendererDefaults();

            //Serialize it into filePathName
            String schemaName = "LM_JobMapRenderer.xsd";
            Stream myStream = SerializerHelps.getSchemaStream(schemaName, false);
            StreamReader myStreamReader = new StreamReader(myStream);
            Serializer<JM_Renderer> mySerializer = new Serializer<JM_Renderer>(myStreamReader);
            mySerializer.Serialize(filePathName, aJM_RendererDefault);
            myStream.Close();
            myStreamReader.Close();
        }
     }
}

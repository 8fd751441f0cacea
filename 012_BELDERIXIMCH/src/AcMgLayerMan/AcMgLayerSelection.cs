using System;
using System.Windows.Forms;
using System.IO;
using System.Xml.Serialization;
using System.Xml;
using System.Reflection;
using System.ComponentModel;
using System.Linq;
using Autodesk.Gis.Map.Platform;
using OSGeo.MapGuide;
using BELDERIX.IM.CH.Serialization;
using BELDERIX.IM.CH.AcadUtil;
using BELDERIX.IM.CH.AcMgLayerMan.Properties;

namespace BELDERIX.IM.CH.AcMgLayerMan
{
    /// <summary>
    /// Save and Read in %AcMgLayerManPath%\DM_Settings directory MgLayerSettings
    /// %AcMgLayerManPath% is from activeApplication.Settings and ReadString("DISPLAYMODEL", "REPOSITORYPATH")
    /// Save and Read file MgLayerMan using MgLayerSettings in this directory.
    /// </summary>
	public class AcMgLayerSelection
	{
        private String m_LayerManExtension;
        private String m_LayerSelectionExtension;
        private String m_LayerSelectionDefault;
        private String m_DM_SettingsPath;

        private String m_AcMgLayerManPath;
        /// <summary>
        /// Root for settings MapGuide, customized for DM
        /// @see there @method read_TBSettings()
        /// </summary>
        public String AcMgLayerManPath
        {
            get { return m_AcMgLayerManPath; }
            set { m_AcMgLayerManPath = value; }
        }
        private String m_SettingsFilePath;
        /// <summary>
        /// Full path to settings file AcMgLayerManPath
        /// </summary>
        public String SettingsFilePath
        {
            get { return m_SettingsFilePath; }
            set { m_SettingsFilePath = value; }
        }
        private String m_Settings_Man_FilePath;
        /// <summary>
        /// Full path to current file Manager with settings, from DH/DM
        /// </summary>
        public String Settings_Man_FilePath
        {
            get { return m_Settings_Man_FilePath; }
            set { m_Settings_Man_FilePath = value; }
        }

        public AcMgLayerSelection()
        {
            m_LayerManExtension = ".layman";
            m_LayerSelectionExtension = ".laysel";
            m_LayerSelectionDefault = "AcMgLayerDefault" + m_LayerSelectionExtension;
            m_DM_SettingsPath = @"\DM_Settings";
            read_TBSettings();
        }
        /// <summary>
        /// Read settings from Map3D to variables
        /// </summary>
        /// <returns></returns>
        public void read_TBSettings()
        {
            Autodesk.Map.IM.Forms.Application activeApplication = Autodesk.Map.IM.Forms.Application.Active;
            try
            {
                if (activeApplication.Connection == null) return;

                activeApplication.Refresh();

                if (activeApplication.Settings == null)
                {
                    m_AcMgLayerManPath = "C:\\AcMgLayerMan";
                    return;
                }

                // if AcMgLayerMan no defined, SuppliedDataPath==activeApplication.RootDirectory
                String SuppliedDataPath = String.Empty;
                if (activeApplication.Settings.Exists("DISPLAYMODEL", "REPOSITORYPATH", Autodesk.Map.IM.Settings.Dependency.User))
                {
                    SuppliedDataPath = activeApplication.Settings.ReadString("DISPLAYMODEL", "REPOSITORYPATH", Autodesk.Map.IM.Settings.Dependency.User);
                }
                else if (activeApplication.Settings.Exists("DISPLAYMODEL", "REPOSITORYPATH", Autodesk.Map.IM.Settings.Dependency.System))
                {
                    SuppliedDataPath = activeApplication.Settings.ReadString("DISPLAYMODEL", "REPOSITORYPATH", Autodesk.Map.IM.Settings.Dependency.System);
                }
                else
                {
                    SuppliedDataPath = activeApplication.RootDirectory;
                }

                m_AcMgLayerManPath = SuppliedDataPath;
            }
            catch
            {
            }
        }
        public void RemoveDMSettingsFile()
        {
            String DM_Settings = m_AcMgLayerManPath + m_DM_SettingsPath;
            String LayerSelection = m_LayerSelectionDefault;
            FileInfo fil = new FileInfo(DM_Settings + "\\" + LayerSelection);
            if (fil.Exists)
            {
                fil.Delete();
            }
        }
        public void SaveDMSettingsIfNotExists()
        {
            String dir = m_AcMgLayerManPath + m_DM_SettingsPath;
            String fileName = m_LayerSelectionDefault;
            SaveDMSettingsIfNotExists(dir, fileName);
        }
        private void SaveDMSettingsIfNotExists(String dir, String fileName)
        {
            FileInfo fil = new FileInfo(dir + "\\" + fileName);
            if (!fil.Exists)
            {
                SaveDMSettings();
            }
        }
        public void SaveDMSettings()
        {
            MgLayerSettings aMgLayerSettings = getDMSettings();
            String dir = m_AcMgLayerManPath + m_DM_SettingsPath;
            if (!System.IO.Directory.Exists(dir))
            {
                DirectoryInfo di = System.IO.Directory.CreateDirectory(dir);
                di.Attributes = di.Attributes | FileAttributes.Hidden;
                di.Refresh();
            }
            String fileName = m_LayerSelectionDefault;
            writeSettings(dir, fileName, ref aMgLayerSettings);
        }
        public String SaveAsMan()
        {
            String filePath = AskLayerManFile(false);
            if (filePath != null)
            {
                FileInfo fil = new FileInfo(filePath);
                if (fil.Exists)
                {
                    if (MessageBox.Show(AcMgLayerMan.Properties.Resources.Overwrite + ": \n" + fil.FullName,
                                          "",
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Question)
                           != System.Windows.Forms.DialogResult.Yes)
                    {
                        filePath = null;
                    }
                }
            }
            return filePath;
        }
        public String NewMan()
        {
            String filePath = AskLayerManFile(false);
            if (filePath != null)
            {
                bool bCreate = true;
                FileInfo fil = new FileInfo(filePath);
                if (fil.Exists)
                {
                    if (MessageBox.Show(AcMgLayerMan.Properties.Resources.Overwrite + ": \n" + fil.FullName,
                                          "",
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Question)
                           != System.Windows.Forms.DialogResult.Yes)
                    {
                        bCreate = false;
                    }
                }
                if (bCreate)
                {
                    MgLayerMan aMgLayerMan = CreateLayerManSettings();
                    aMgLayerMan.Name = Path.GetFileNameWithoutExtension(fil.Name);
                    aMgLayerMan.Description = fil.Name;
                    WriteLayerManSettings(fil.DirectoryName, fil.Name, ref aMgLayerMan);
                }
            }
            return filePath;
        }
        public void Save(string filePath, bool overwrite)
        {
            if (filePath != null)
            {
                bool bSave = true;
                FileInfo fil = new FileInfo(filePath);
                if (!overwrite)
                {
                    if (fil.Exists)
                    {
                        if (MessageBox.Show(AcMgLayerMan.Properties.Resources.Overwrite + ": \n" + fil.FullName,
                                              "",
                                              MessageBoxButtons.YesNo,
                                              MessageBoxIcon.Question)
                               != System.Windows.Forms.DialogResult.Yes)
                        {
                            bSave = false;
                        }
                    }
                }
                if (bSave)
                {
                    MgLayerSettings aMgLayerSettings = getDMSettings();
                    aMgLayerSettings.Name = fil.Name;
                    aMgLayerSettings.Description = fil.FullName;
                    writeSettings(fil.DirectoryName, fil.Name, ref aMgLayerSettings);
                }
            }
        }
        public String New()
        {
            String filePath = AskSettingsFileForWrite();
            if (filePath != null)
            {
                bool bCreate = true;
                FileInfo fil = new FileInfo(filePath);
                if (fil.Exists)
                {
                    if (MessageBox.Show(BELDERIX.IM.CH.AcMgLayerMan.Properties.Resources.Overwrite + ": \n" + fil.FullName,
                                          "",
                                          MessageBoxButtons.YesNo,
                                          MessageBoxIcon.Question)
                           != System.Windows.Forms.DialogResult.Yes)
                    {
                        bCreate = false;
                    }
                }
                if (bCreate)
                {
                    MgLayerSettings aMgLayerSettings = createSettings();
                    aMgLayerSettings.Name = fil.Name;
                    aMgLayerSettings.Description = fil.FullName;
                    writeSettings(fil.DirectoryName, fil.Name, ref aMgLayerSettings);
                }
            }
            return filePath;
        }
        public void SetDMSettings()
        {
            String dir = m_AcMgLayerManPath + m_DM_SettingsPath;
            String fileName = m_LayerSelectionDefault;
            SaveDMSettingsIfNotExists(dir, fileName);
            MgLayerSettings aMgLayerSettings = ReadSettings(dir, fileName);
            bool bSelectable = true;
            bool bVisible = true;
            apply(ref aMgLayerSettings, bSelectable, bVisible);
        }
        /// <summary>
        /// Set settings from file
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="restricted"></param>
        /// Ensure that DM settings file C:\AcMgLayerMan\DM_Settings\AcMgLayerDefault.laysel exists.
        public void SetSettings(String filePath, bool restricted)
        {
            if (filePath != null)
            {
                //Ensure that DM settings file C:\AcMgLayerMan\DM_Settings\AcMgLayerDefault.laysel exists.
                SaveDMSettingsIfNotExists();
                FileInfo fil = new FileInfo(filePath);
                MgLayerSettings aMgLayerSettings = ReadSettings(fil.DirectoryName, fil.Name);
                bool bSelectable = true;
                bool bVisible = true;
                if (restricted)
                {
                    applyRestricted(ref aMgLayerSettings, bSelectable, bVisible);
                }
                else
                {
                    apply(ref aMgLayerSettings, bSelectable, bVisible);
                }
            }
        }
        public void SetSelectable(String filePath, bool restricted)
        {
            if (filePath != null)
            {
                //Ensure that DM settings file C:\AcMgLayerMan\DM_Settings\AcMgLayerDefault.laysel exists.
                SaveDMSettingsIfNotExists();
                FileInfo fil = new FileInfo(filePath);
                MgLayerSettings aMgLayerSettings = ReadSettings(fil.DirectoryName, fil.Name);
                bool bSelectable = true;
                bool bVisible = false;
                if (restricted)
                {
                    applyRestricted(ref aMgLayerSettings, bSelectable, bVisible);
                }
                else
                {
                    apply(ref aMgLayerSettings, bSelectable, bVisible);
                }
            }
        }
        /// <summary>
        /// Set visibility from file
        /// </summary>
        /// <param name="filePath"></param>
        /// <param name="restricted"></param>
        /// Ensure that DM settings file C:\AcMgLayerMan\DM_Settings\AcMgLayerDefault.laysel exists.
        public void SetVisible(String filePath, bool restricted)
        {
            if (filePath != null)
            {
                //Ensure that DM settings file C:\AcMgLayerMan\DM_Settings\AcMgLayerDefault.laysel exists.
                SaveDMSettingsIfNotExists();
                FileInfo fil = new FileInfo(filePath);
                MgLayerSettings aMgLayerSettings = ReadSettings(fil.DirectoryName, fil.Name);
                bool bSelectable = false;
                bool bVisible = true;
                if (restricted)
                {
                    applyRestricted(ref aMgLayerSettings, bSelectable, bVisible);
                }
                else
                {
                    apply(ref aMgLayerSettings, bSelectable, bVisible);
                }
            }
        }
        public String AskLayerManFile(bool CheckIfExists)
        {
            String dir = null;
            return askLayerManFile(dir, CheckIfExists);
        }
        public String AskSettingsFileForRead()
        {
            FileInfo fil = new FileInfo(Settings_Man_FilePath);
            String dir = fil.DirectoryName;
            bool CheckIfExists = true;
            return askLayerSettingsFile(dir, CheckIfExists);
        }
        public String AskSettingsFileForWrite()
        {
            FileInfo fil = new FileInfo(Settings_Man_FilePath);
            String dir = fil.DirectoryName;
            bool CheckFileExists = false;
            return askLayerSettingsFile(dir, CheckFileExists);
        }
        private String askLayerSettingsFile(String dir, bool CheckFileExists)
        {
            String filePath = null;
            if (String.IsNullOrEmpty(dir))
            {
                dir = m_AcMgLayerManPath;
            }
            OpenFileDialog dlgLoad = new OpenFileDialog();
            dlgLoad.InitialDirectory = dir;
            dlgLoad.Filter = "MgLayerSettings files (*.laysel)|*.laysel|XML files (*.xml)|*.xml|All files (*.*)|*.*";
            dlgLoad.RestoreDirectory = true;
            if (CheckFileExists)
            {
                dlgLoad.CheckFileExists = true;
                dlgLoad.CheckPathExists = true;
                dlgLoad.DefaultExt = m_LayerSelectionExtension;
                dlgLoad.AddExtension = true;
            }
            else
            {
                dlgLoad.CheckFileExists = false;
            }
            if (dlgLoad.ShowDialog() == DialogResult.OK)
            {
                filePath = dlgLoad.FileName;
            }
            return filePath;
        }
        private String askLayerManFile(String dir, bool CheckFileExists)
        {
            String filePath = null;
            if (String.IsNullOrEmpty(dir))
            {
                if (m_AcMgLayerManPath == null)
                {
                    read_TBSettings();
                }
                dir = m_AcMgLayerManPath;
            }
            OpenFileDialog dlgLoad = new OpenFileDialog();
            dlgLoad.InitialDirectory = dir;
            dlgLoad.Filter = "AcMgLayerManager files (*.layman)|*.layman|XML files (*.xml)|*.xml|All files (*.*)|*.*";
            dlgLoad.Filter = AcMgLayerMan.Properties.Resources.Filter_AcMgLayerManager_Files;
            dlgLoad.RestoreDirectory = true;
            if (CheckFileExists)
            {
                dlgLoad.CheckFileExists = true;
                dlgLoad.CheckPathExists = true;
                dlgLoad.DefaultExt = m_LayerManExtension;
                dlgLoad.AddExtension = true;
            }
            else
            {
                dlgLoad.CheckFileExists = false;
            }
            if (dlgLoad.ShowDialog() == DialogResult.OK)
            {
                filePath = dlgLoad.FileName;
            }
            return filePath;

        }
        private MgLayerSettings getDMSettings()
        {
            MgLayerCollection mgLayers = AcMapMap.GetCurrentMap().GetLayers();
            MgLayerSettings aMgLayerSettings = new MgLayerSettings();
            aMgLayerSettings.Name = "MgLayerSettings";
            aMgLayerSettings.Description = "Description";
            MgLayerSettingsMapLayer[] layers = new MgLayerSettingsMapLayer[mgLayers.Count];
            Int32 k = 0;
            foreach (MgLayerBase mgLayer in mgLayers)
            {
                MgLayerSettingsMapLayer aMgLayerSettingsMapLayer = new MgLayerSettingsMapLayer();
                aMgLayerSettingsMapLayer.Name = mgLayer.GetName();
                aMgLayerSettingsMapLayer.SchemaName = mgLayer.FeatureClassName;
                aMgLayerSettingsMapLayer.Selectable = mgLayer.GetSelectable();
                aMgLayerSettingsMapLayer.SelectableSpecified = true;
                aMgLayerSettingsMapLayer.Visible = mgLayer.Visible;
                aMgLayerSettingsMapLayer.VisibleSpecified = true;
                if (mgLayer.Group != null) aMgLayerSettingsMapLayer.Group = mgLayer.Group.Name;
                layers[k] = aMgLayerSettingsMapLayer;
                k++;
            }
            aMgLayerSettings.MapLayer = layers;
            return aMgLayerSettings;
        }
        private MgLayerSettings createSettings()
        {
            MgLayerSettings aMgLayerSettings = new MgLayerSettings();
            aMgLayerSettings.Name = "MyLayerSettings";
            aMgLayerSettings.Description = "Description";
            return aMgLayerSettings;
        }
        private void writeSettings(String dir, String fileName, ref MgLayerSettings aMgLayerSettings)
        {
            if (String.IsNullOrEmpty(dir))
            {
                dir = m_AcMgLayerManPath;
            }
            if (String.IsNullOrEmpty(fileName))
            {
                fileName = "MgLayerSettings" + m_LayerSelectionExtension;
            }
            FileInfo fil = new FileInfo(dir + "\\" + fileName);
            // for Serializer
            Stream aStream = getSchemaStream(@"MgLayerSettings.xsd");
            StreamReader aReader = new StreamReader(aStream);
            Serializer<MgLayerSettings> mser = new Serializer<MgLayerSettings>(aReader);
            mser.Serialize(fil.FullName, aMgLayerSettings);
            mser = null;
            aStream.Close();
            aReader.Close();
        }
        private MgLayerSettings ReadSettings(String dir, String fileName)
        {
            if (String.IsNullOrEmpty(dir))
            {
                dir = m_AcMgLayerManPath;
            }
            if (String.IsNullOrEmpty(fileName))
            {
                fileName = "MgLayerSettings" + m_LayerSelectionExtension;
            }
            FileInfo fil = new FileInfo(dir + "\\" + fileName);
            if (!fil.Exists)
            {
                throw new ApplicationException(String.Format("{0}: \n{1}", AcMgLayerMan.Properties.Resources.File_not_found, fil.FullName));
            }
            // for Serializer
            Stream aStream = getSchemaStream(@"MgLayerSettings.xsd");
            StreamReader aReader = new StreamReader(aStream);
            Serializer<MgLayerSettings> mser = new Serializer<MgLayerSettings>(aReader);
            MgLayerSettings aMgLayerSettings = mser.Deserialize(fil.FullName);
            mser = null;
            if (aMgLayerSettings == null)
            {
                aStream.Close();
                aReader.Close();
                throw new ApplicationException(String.Format("{0}: \n{1}", AcMgLayerMan.Properties.Resources.Wrong_deserialization_from_file, fil.FullName));
            }
            aStream.Close();
            aReader.Close();
            return aMgLayerSettings;
        }
        public void WriteLayerManSettings(String dir, String fileName, ref MgLayerMan aMgLayerMan)
        {
            if (String.IsNullOrEmpty(dir))
            {
                dir = m_AcMgLayerManPath;
            }
            if (String.IsNullOrEmpty(fileName))
            {
                fileName = "MgLayerMan" + m_LayerManExtension;
            }
            FileInfo fil = new FileInfo(dir + "\\" + fileName);
            // for Serializer
            Stream aStream = getSchemaStream(@"MgLayerMan.xsd");
            StreamReader aReader = new StreamReader(aStream);
            Serializer<MgLayerMan> mser = new Serializer<MgLayerMan>(aReader);
            mser.Serialize(fil.FullName, aMgLayerMan);
            mser = null;
            aStream.Close();
            aReader.Close();
        }
        private MgLayerMan CreateLayerManSettings()
        {
            MgLayerMan aMgLayerMan = new MgLayerMan();
            aMgLayerMan.Name = "My LayerManager";
            aMgLayerMan.Description = "Description";
            return aMgLayerMan;
        }
        public MgLayerMan readLayerManSettings(String dir, String fileName)
        {
            if (String.IsNullOrEmpty(dir))
            {
                dir = m_AcMgLayerManPath;
            }
            if (String.IsNullOrEmpty(fileName))
            {
                fileName = "MgLayerMan" + m_LayerManExtension;
            }
            FileInfo fil = new FileInfo(dir + "\\" + fileName);
            if (!fil.Exists)
            {
                throw new ApplicationException(String.Format("{0}: \n{1}", AcMgLayerMan.Properties.Resources.File_not_found, fil.FullName));
            }
            // for Serializer
            Stream aStream = getSchemaStream(@"MgLayerMan.xsd");
            StreamReader aReader = new StreamReader(aStream);
            Serializer<MgLayerMan> mser = new Serializer<MgLayerMan>(aReader);
            MgLayerMan aMgLayerMan = mser.Deserialize(fil.FullName);
            mser = null;
            if (aMgLayerMan == null)
            {
                aStream.Close();
                aReader.Close();
                throw new ApplicationException(String.Format("{0}: \n{1}", AcMgLayerMan.Properties.Resources.Wrong_deserialization_from_file, fil.FullName));
            }
            aStream.Close();
            aReader.Close();
            return aMgLayerMan;
        }
        private void apply(ref MgLayerSettings aMgLayerSettings, bool bSelectable, bool bVisible)
        {
            Autodesk.AutoCAD.ApplicationServices.DocumentLock docLckMgLayerMan
                = Ac.Doc().LockDocument();
            try
            {
                if (aMgLayerSettings.MapLayer == null) return;

                MgLayerCollection Layers = AcMapMap.GetCurrentMap().GetLayers();

                foreach (MgLayerSettingsMapLayer aMgLayerSettingsMapLayer in aMgLayerSettings.MapLayer)
                {
                    String name = System.Linq.Enumerable.ElementAt<MgLayerSettingsMapLayer>(aMgLayerSettings.MapLayer,
                    Array.IndexOf<MgLayerSettingsMapLayer>(aMgLayerSettings.MapLayer, aMgLayerSettingsMapLayer)).Name;
                    foreach (MgLayerBase LayerBase in Layers)
                    {
                        if (name == LayerBase.GetName())
                        {
                            if (bSelectable) LayerBase.SetSelectable(aMgLayerSettingsMapLayer.Selectable);
                            if (bVisible)
                            {
                                bool isVisible = LayerBase.IsVisible();
                                LayerBase.SetVisible(aMgLayerSettingsMapLayer.Visible);

                                bool needForceRefresh = false;
                                if (LayerBase.NeedsRefresh())
                                {
                                    needForceRefresh = true;
                                }
                                else
                                {
                                    if (aMgLayerSettingsMapLayer.Visible == true & !isVisible)
                                    {
                                        needForceRefresh = true;
                                    }
                                    if (needForceRefresh)
                                    {
                                        MgFeatureQueryOptions queryOptions = new MgFeatureQueryOptions();
                                        String scheme = "";
                                        queryOptions.SetFilter(scheme);
                                        MgFeatureReader mgReader = LayerBase.SelectFeatures(queryOptions);
                                        try
                                        {
                                            if (mgReader.ReadNext())
                                            {
                                                needForceRefresh = false;
                                            }
                                            mgReader.Close();
                                        }
                                        catch (MgApplicationException mgEx)
                                        {
                                            Type t = mgEx.GetType();
                                            needForceRefresh = true;
                                        }
                                        catch (MgException mgEx)
                                        {
                                            Type t = mgEx.GetType();
                                            needForceRefresh = true;
                                        }
                                        catch (Exception ex)
                                        {
                                            throw ex;
                                        }
                                    }
                                }
                                if (needForceRefresh)
                                {
                                    LayerBase.ForceRefresh();
                                }
                            }

                            break;
                        }
                    }
                }
            }
            finally
            {
                docLckMgLayerMan.Dispose();
            }
        }
        private void applyRestricted(ref MgLayerSettings aMgLayerSettings, bool bSelectable, bool bVisible)
        {
            Autodesk.AutoCAD.ApplicationServices.DocumentLock docLckMgLayerMan
                = Ac.Doc().LockDocument();
            try
            {
                if (aMgLayerSettings.MapLayer == null) return;

                MgLayerCollection layers = AcMapMap.GetCurrentMap().GetLayers();

                foreach (MgLayerBase mgLayerBase in layers)
                {
                    try
                    {
                        if (bSelectable)
                        {
                            if (mgLayerBase.Selectable)
                            {
                                mgLayerBase.Selectable = false;
                            }
                        }
                        if (bVisible)
                        {
                            if (mgLayerBase.Visible)
                            {
                                mgLayerBase.Visible = false;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        String msg = ex.Message;
                        Ac.ErrorToCmdLine(ex, String.Format("MgLayer: {0}", mgLayerBase.Name));
                    }
                }

                apply(ref aMgLayerSettings, bSelectable, bVisible);
            }
            finally
            {
                docLckMgLayerMan.Dispose();
            }
        }
        private Stream getSchemaStream(String xsd_name)
        {
            String resourceName = null;
            string[] resNames = Assembly.GetExecutingAssembly().GetManifestResourceNames();
            foreach (string resName in resNames)
            {
                if (resName.Contains(xsd_name))
                {
                    resourceName = resName;
                    break;
                }
            }
            if (resourceName == null)
            {
                throw new ApplicationException(String.Format("{0}: {1}", AcMgLayerMan.Properties.Resources.schema_not_found, xsd_name));
            }
            Stream myStream = Assembly.GetExecutingAssembly().GetManifestResourceStream(resourceName);

            if (myStream == null)
            {
                throw new ApplicationException(String.Format("{0}: {1}", AcMgLayerMan.Properties.Resources.schema_not_found, resourceName));
            }
            return myStream;
        }

	}
    // MgLayerMan, MgLayerManMapLayer, MgLayerSettings and MgLayerSettingsMapLayer stand once, in 002
    // (AcMgLayerManPoco.cs), which this part references.
}

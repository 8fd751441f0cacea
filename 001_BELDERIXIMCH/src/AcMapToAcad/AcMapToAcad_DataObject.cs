/*
 * Holds the settings for exporting a drawing to a DWG or DXF file, and checks the chosen target
 * and template files before the export runs. The integer filter index is the only stored form of
 * the output format. SaveFormat, SaveFormatForSaveAs, SaveFormatIsDXF and the file extension are
 * all derived from it, and SaveFormatDescription is derived from it together with the export mode.
 * SaveFilePath appends an extension taken from the current format when it is given a name without
 * one, so the format should be set before the path. Both Verify methods append prefixed messages
 * to lists the caller supplies, and VerifySaveFilePath returns at its first blocking problem.
 */
using BELDERIX.IM.CH.AcadUtil;

using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace BELDERIX.IM.CH.AcMapToAcad
{
    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    class AcMapToAcad_DataObject
    {
        /// <summary>
        /// SelectionType holds one of these values, and there is one extents property for each
        /// value.
        /// </summary>
        public enum eSelectionType { UseCurrentSelection, UseCurrentViewPort, UseSelectedWindow };

        /// <summary>
        /// Defaults are editable export, no XData, filter index 1 (2018 DWG), scale off at 0,
        /// current selection, and clipping and extents drawing on.
        /// </summary>
        public AcMapToAcad_DataObject()
        {
            exportTypeEditable = true;
            createXData = false;

            dwgFilterIndex = 1;

            iScale = 0;
            iScaleOri = 0;
            useScale = false;

            openAfterCreated = false;

            m_SelectionType = eSelectionType.UseCurrentSelection;

            m_ExtentsCurrentSelection = new WExtents();
            // This starts as null while the other two extents start as empty WExtents objects, so
            // code that reads ExtentsCurrentViewport must handle null until a value is assigned.
            m_ExtentsCurrentViewport = null;
            m_ExtentsSelectedWindow = new WExtents();

            m_Clip = true;

            m_DrawExtents = true;
            m_LayerNameDrawExtents = "Ac_MapToAcad_Extents";
        }

        #region Members

        private bool exportTypeEditable;
        private FileInfo saveFilePath;
        /// <summary>
        /// Valid values run from 1 to 12 in DWG/DXF pairs per version, newest version first; odd
        /// numbers are DWG and even numbers are DXF. Any other value reads back as 2018 DWG in
        /// every derived property.
        /// </summary>
        private int dwgFilterIndex;
        private FileInfo dwtFilePath;

        private bool createXData;

        private int iScale;
        private int iScaleOri;
        private bool useScale;

        private bool openAfterCreated;

        private bool m_Clip;

        private WExtents m_ExtentsCurrentSelection;
        private WExtents m_ExtentsCurrentViewport;
        private WExtents m_ExtentsSelectedWindow;

        private eSelectionType m_SelectionType;

        private bool m_DrawExtents;
        private string m_LayerNameDrawExtents;

        #endregion Members

        #region Properties

        public bool DrawExtents
        {
            get { return m_DrawExtents; }
            set { m_DrawExtents = value; }
        }

        public string DrawExtentsLayerName
        {
            get { return m_LayerNameDrawExtents; }
            set { m_LayerNameDrawExtents = value; }
        }

        public bool Clip    { get { return m_Clip; } set { m_Clip = value; } }

        public WExtents ExtentsCurrentSelection { get { return m_ExtentsCurrentSelection; } set { m_ExtentsCurrentSelection = value; } }
        public WExtents ExtentsCurrentViewport  { get { return m_ExtentsCurrentViewport;  } set { m_ExtentsCurrentViewport = value;  } }
        public WExtents ExtentsSelectedWindow { get { return m_ExtentsSelectedWindow; } set { m_ExtentsSelectedWindow = value; } }

        public eSelectionType SelectionType
        {
            get { return m_SelectionType; }
            set { m_SelectionType = value; }
        }

        public int IScale
        {
            get { return iScale; }
            set { iScale = value; }
        }
        public int IScaleOri
        {
            get { return iScaleOri; }
            set { iScaleOri = value; }
        }
        public bool UseScale
        {
            get { return useScale; }
            set { useScale = value; }
        }

        public bool OpenAfterCreated
        {
            get { return openAfterCreated; }
            set { openAfterCreated = value; }
        }

        public bool ExportMethodEditable
        {
            get { return exportTypeEditable; }
            set { exportTypeEditable = value; }
        }

        public string ExportMethodDescription
        {
            get
            {
                // The result depends only on the editable flag and ignores the selected format.
                return exportTypeEditable ? "Editable" : "Visual";
            }
        }

        public bool CreateXData
        {
            get { return createXData; }
            set { createXData = value; }
        }

        public string CreateXDataDescription
        {
            get
            {
                // The enabled text appears only when both flags are true. For example, CreateXData
                // true with ExportMethodEditable false gives the disabled text.
                return createXData && exportTypeEditable ? Properties.Resources.CreateXDataEnabled : Properties.Resources.CreateXDataDisabled;
            }
        }


        public FileInfo SaveFilePath
        {
            get { return saveFilePath; }
            set
            {
                saveFilePath = value;
                // A path with no extension gets the extension of the format currently set. For
                // example, "plan" with filter index 2 becomes "plan.dxf", but with index 1 it
                // becomes "plan.dwg". A path whose Name is empty, or that already has any
                // extension, is stored as given.
                if (saveFilePath != null && !string.IsNullOrEmpty(saveFilePath.Name) &&
                        string.IsNullOrEmpty(saveFilePath.Extension))
                {
                    // The extension is taken at assignment time, so changing the format later does
                    // not rename the stored path; VerifySaveFilePath then reports the mismatch.
                    saveFilePath = new FileInfo(saveFilePath.FullName + GetFileExtension(SaveFormat));
                }
            }
        }

        public int DwgFilterIndex
        {
            get { return dwgFilterIndex; }
            set { dwgFilterIndex = value; }
        }

        public string SaveFormatDescription
        {
            get
            {
                // In visual mode the description is always the 2018 DWG filter, whatever the
                // index, while the SaveFormat getter still follows the index.
                if (!exportTypeEditable)
                    return Properties.Resources.FileBrowseFilterDwg2018;

                // These cases mirror the SaveFormat getter, so the two switches must be edited
                // together when a format is added.
                switch (dwgFilterIndex)
                {
                    case 2: return Properties.Resources.FileBrowseFilterDxf2018;

                    case 3: return Properties.Resources.FileBrowseFilterDwg2013;
                    case 4: return Properties.Resources.FileBrowseFilterDxf2013;

                    case 5: return Properties.Resources.FileBrowseFilterDwg2010;
                    case 6: return Properties.Resources.FileBrowseFilterDxf2010;

                    case 7: return Properties.Resources.FileBrowseFilterDwg2007;
                    case 8: return Properties.Resources.FileBrowseFilterDxf2007;

                    case 9: return Properties.Resources.FileBrowseFilterDwg2004;
                    case 10: return Properties.Resources.FileBrowseFilterDxf2004;

                    case 11: return Properties.Resources.FileBrowseFilterDwg2000;
                    case 12: return Properties.Resources.FileBrowseFilterDxf2000;

                    default: return Properties.Resources.FileBrowseFilterDwg2018;
                }
            }
        }

        public SaveFormat SaveFormat
        {
            get
            {
                // Index 1 and every index not listed here (0, 13 or a negative value) all map to
                // k2018_dwg through the default case.
                switch (dwgFilterIndex)
                {
                    case 2: return BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2018_dxf;

                    case 3: return BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2013_dwg;
                    case 4: return BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2013_dxf;

                    case 5: return BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2010_dwg;
                    case 6: return BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2010_dxf;

                    case 7: return BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2007_dwg;
                    case 8: return BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2007_dxf;

                    case 9: return BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2004_dwg;
                    case 10: return BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2004_dxf;

                    case 11: return BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2000_dwg;
                    case 12: return BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2000_dxf;

                    default: return BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2018_dwg;
                }
            }
            set
            {
                // This is the inverse of the getter, so setting a format and then reading it back
                // returns the same format. Any enum value not listed is stored as index 1.
                switch (value)
                {
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2018_dxf: dwgFilterIndex = 2; break;

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2013_dwg: dwgFilterIndex = 3; break;
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2013_dxf: dwgFilterIndex = 4; break;

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2010_dwg: dwgFilterIndex = 5; break;
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2010_dxf: dwgFilterIndex = 6; break;

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2007_dwg: dwgFilterIndex = 7; break;
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2007_dxf: dwgFilterIndex = 8; break;

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2004_dwg: dwgFilterIndex = 9; break;
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2004_dxf: dwgFilterIndex = 10; break;

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2000_dwg: dwgFilterIndex = 11; break;
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2000_dxf: dwgFilterIndex = 12; break;

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2018_dwg: dwgFilterIndex = 1; break;

                    // Together with the getter's default, this keeps the index inside 1..12 after
                    // any assignment through SaveFormat.
                    default: dwgFilterIndex = 1; break;
                }
            }
        }

        public string SaveFormatForSaveAs
        {
            get
            {
                // The DWG and DXF variants of one version share the same suffix. For example,
                // k2010_dwg and k2010_dxf both give "_2010", and only the extension tells them
                // apart.
                switch (SaveFormat)
                {
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2018_dxf: return "_2018";

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2013_dwg: return "_2013";
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2013_dxf: return "_2013";

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2010_dwg: return "_2010";
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2010_dxf: return "_2010";

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2007_dwg: return "_2007";
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2007_dxf: return "_2007";

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2004_dwg: return "_2004";
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2004_dxf: return "_2004";

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2000_dwg: return "_2000";
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2000_dxf: return "_2000";

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2018_dwg: return "_2018";

                    default: return "_2018";
                }
            }
        }

        public bool SaveFormatIsDXF
        {
            get
            {
                // This returns true for exactly the six formats that GetFileExtension maps to
                // ".dxf", so the two must stay in step.
                switch (SaveFormat)
                {
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2018_dxf: return true;

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2013_dwg: return false;
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2013_dxf: return true;

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2010_dwg: return false;
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2010_dxf: return true;

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2007_dwg: return false;
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2007_dxf: return true;

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2004_dwg: return false;
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2004_dxf: return true;

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2000_dwg: return false;
                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2000_dxf: return true;

                    case BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2018_dwg: return false;

                    default: return false;
                }
            }
        }

        public FileInfo DwtFilePath
        {
            get { return dwtFilePath; }
            set
            {
                dwtFilePath = value;
                // Any existing extension is kept, even a wrong one such as ".dwg";
                // VerifyDwtFilePath is what rejects it. A path with no extension gets ".dwt"
                // appended.
                if (dwtFilePath != null && string.IsNullOrEmpty(dwtFilePath.Extension))
                {
                    dwtFilePath = new FileInfo(dwtFilePath.FullName + ".dwt");
                }
            }
        }


        #endregion Properties

        /// <summary>
        /// Checks run in a fixed order: name present, then existing-file writability, root drive,
        /// folder, access control, and finally the two extension checks. Each blocking check
        /// returns at once, so at most one of them is reported. The extension checks do not return,
        /// so both can add messages in one call.
        /// </summary>
        internal void VerifySaveFilePath(ref IList<string> validationErrors, ref IList<string> validationWarnings)
        {
            if (SaveFilePath == null || string.IsNullOrEmpty(SaveFilePath.Name))
            {
                validationErrors.Add("- " + Properties.Resources.NoDwgFileSelected);
                // requires a file name
                return;
            }

            // Only an existing target is tested for write access. A new file yields no overwrite
            // warning here and goes straight on to the drive and folder checks.
            if (SaveFilePath.Exists)
            {
                if (SaveFilePath.IsReadOnly)
                {
                    validationErrors.Add("- " + string.Format(Properties.Resources.SelectedDwgFileIsReadOnly, SaveFilePath.FullName));
                    // file must not be read-only
                    return;
                }

                try
                {
                    // Opening the file for writing and closing it at once shows whether it can be
                    // written. A lock held by another process or a denied permission surfaces as
                    // the exception message.
                    SaveFilePath.OpenWrite().Close();
                }
                catch (Exception e)
                {
                    validationErrors.Add("- " + e.Message);
                    return;
                }

                // file exists already
                // it will be overwritten
                validationWarnings.Add(string.Format("- " + Properties.Resources.SelectedFileExistsAlreadyAndWillBeOverwritten, SaveFilePath.FullName));
            }

            // check to make sure the drive exists on the file system
            if (!SaveFilePath.Directory.Root.Exists)
            {
                // The root is checked before the folder so that a missing drive is reported as
                // such, rather than as a missing folder.
                validationErrors.Add(string.Format("- " + Properties.Resources.FileFolderDoesNotExist, SaveFilePath.Directory.Root));
                return; // drive doesn't exist
            }

            if (!SaveFilePath.Directory.Exists) // check to make sure the folder exists on the file system
            {
                // folder does not exist
                validationErrors.Add(string.Format("- " + Properties.Resources.FileFolderDoesNotExist, SaveFilePath.DirectoryName));
                return; // folder doesn't exist
            }

            // check to see if we have permission to update the file
            try
            {
                // A missing target file is expected for a new export, so FileNotFoundException is
                // ignored, as is PlatformNotSupportedException where the file system keeps no access
                // control lists; any other exception here is treated as an access problem.
                SaveFilePath.GetAccessControl();
            }
            catch (FileNotFoundException)
            {
                // ignore
            }
            catch (PlatformNotSupportedException)
            {
                // ignore
            }
            catch (Exception e)
            {
                // some other error - no permissions? we'll output the error
                validationErrors.Add("- " + string.Format(Properties.Resources.FailedToAccessFile, SaveFilePath.FullName, e.Message));
                return; // error
            }

            // check the extension
            if (!saveFilePath.Extension.Equals(".dwg", StringComparison.InvariantCultureIgnoreCase) &&
                !saveFilePath.Extension.Equals(".dxf", StringComparison.InvariantCultureIgnoreCase))
            {
                // This check only accepts the two known extensions and is independent of the
                // chosen format. For example, "plan.txt" fails here and also fails the format
                // comparison below, giving three messages in total.
                validationErrors.Add("- " + Properties.Resources.ErrorInvalidFileExtension + "  [" + saveFilePath.Extension + "]");
                // extension is invalid
            }

            // The extension must also match the selected format. For example, "plan.dwg" with
            // filter index 2 (k2018_dxf) passes the check above but adds an error here, followed
            // by "[.dwg]-->[.dxf]".
            string extension = GetFileExtension(SaveFormat);

            if (!extension.Equals(SaveFilePath.Extension, StringComparison.InvariantCultureIgnoreCase))
            {
                validationErrors.Add("- " + Properties.Resources.ErrorInvalidFileExtension);
                validationErrors.Add("     [" + saveFilePath.Extension + "]-->[" + extension + "]");
                // extension formats are not equal
            }
        }

        /// <summary>
        /// A null template path means no template is chosen, and no error is added. Otherwise a
        /// wrong extension is reported and the existence check is skipped, so a single path yields
        /// either the two extension lines or the missing-file line, never both.
        /// </summary>
        internal void VerifyDwtFilePath(ref IList<string> validationErrors)
        {
            if (DwtFilePath != null)
            {
                // check extension
                if (!DwtFilePath.Extension.Equals(".dwt", StringComparison.InvariantCultureIgnoreCase))
                {
                    validationErrors.Add("- " + Properties.Resources.FileBrowseFilterDWT);
                    validationErrors.Add(Properties.Resources.ErrorInvalidFileExtension + "[" + DwtFilePath.Extension + "]");
                    // extension is invalid
                }
                else if (!DwtFilePath.Exists)
                {
                    // it doesn't exist
                    validationErrors.Add(string.Format(Properties.Resources.DwtFileDoesNotExist, DwtFilePath.FullName));
                }
            }
        }

        // Helper Methods
        internal static string GetFileExtension(SaveFormat saveFormat)
        {
            // The six DXF formats give ".dxf" and every other value, including k2018_dwg and any
            // unlisted value, gives ".dwg". The SaveFilePath setter and VerifySaveFilePath both
            // rely on this mapping.
            if (saveFormat == BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2018_dxf ||
                saveFormat == BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2013_dxf ||
                saveFormat == BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2010_dxf ||
                saveFormat == BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2007_dxf ||
                saveFormat == BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2004_dxf ||
                saveFormat == BELDERIX.IM.CH.AcMapToAcad.SaveFormat.k2000_dxf)
            {
                return ".dxf";
            }
            return ".dwg";
        }
    }
}

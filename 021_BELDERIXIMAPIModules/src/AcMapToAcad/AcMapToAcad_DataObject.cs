/*
 * Holds the settings for exporting a map drawing to a DWG or DXF file and checks them before the
 * export. A single integer, the filter index, drives the output format: SaveFormat, its
 * description, the save-as suffix, the DXF flag and the default extension are all derived from it,
 * and setting SaveFormat just rewrites that index. The save and template path setters add a
 * missing extension at the moment of assignment, so the order in which properties are set matters.
 * VerifySaveFilePath and VerifyDwtFilePath do not throw; they append dash-prefixed messages to
 * lists the caller supplies.
 */
using BELDERIX.AC.API.Area;
using BELDERIX.IM.API.Modules.Properties;
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace BELDERIX.IM.API.Modules.AcMapToAcad
{
    /// <summary>
    /// Output file kinds with numeric codes; only the 2000 to 2018 DWG and DXF members can come out
    /// of DwgFilterIndex, and no getter here ever produces the others.
    /// </summary>
    internal enum SaveFormat
    {
        kUnknown = -1,    // unsaved
        kR12_dxf = 1,
        kR13_dwg = 4,    // Windows ANSI
        kR13_dxf = 5,
        kR14_dwg = 8,    // Windows ANSI 
        kR14_dxf = 9,
        k2000_dwg = 12,
        k2000_dxf = 13,
        k2000_Template = 14,
        k2000_Standard = 15, // Unused for save operations
        k2000_xml = 16,          // Unused for save operations
        k2004_dwg = 24,
        k2004_dxf = 25,
        k2004_Template = 26,
        k2004_Standard = 27,  // Unused for save operations
        k2007_dwg = 36,   // For save operations, use kNative
        k2007_dxf = 37,   // For save operations, use kDxf
        k2007_Template = 38,
        k2007_Standard = 39,  // Unused for save operations
        k2010_dwg = 48,   // For save operations, use kNative
        k2010_dxf = 49,   // For save operations, use kDxf
        k2010_Template = 50,
        k2010_Standard = 51,  // Unused for save operations
        k2013_dwg = 60,   // For save operations, use kNative
        k2013_dxf = 61,   // For save operations, use kDxf
        k2013_Template = 62,
        k2013_Standard = 63,  // Unused for save operations
        k2018_dwg = 64,   // For save operations, use kNative
        k2018_dxf = 65,   // For save operations, use kDxf
        k2018_Template = 66,
        k2018_Standard = 67,  // Unused for save operations
        // DWG version synonymous with latest AutoCAD release (Windows I/O only)
        kNative = k2018_dwg
    }

    [Obfuscation(Exclude = true, ApplyToMembers = true)]
    internal class AcMapToAcad_DataObject
    {
        /// <summary>
        /// The defaults describe an editable export to DWG 2018 (index 1) from the current
        /// selection, with clipping and the extents outline on, no XData, no scale, and the file
        /// not opened afterwards. The viewport extents start as null, but the selection and window
        /// extents start as empty WExtents objects, so code that reads ExtentsCurrentViewport must
        /// cope with null until it is assigned.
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
            m_SelectionType = ESelectionType.UseCurrentSelection;
            m_ExtentsCurrentSelection = new WExtents();
            m_ExtentsCurrentViewport = null;
            m_ExtentsSelectedWindow = new WExtents();
            m_Clip = true;
            m_DrawExtents = true;
            m_LayerNameDrawExtents = "Ac_MapToAcad_Extents";
        }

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

        public bool Clip
        {
            get { return m_Clip; }
            set { m_Clip = value; }
        }

        public WExtents ExtentsCurrentSelection
        {
            get { return m_ExtentsCurrentSelection; }
            set { m_ExtentsCurrentSelection = value; }
        }

        public WExtents ExtentsCurrentViewport
        {
            get { return m_ExtentsCurrentViewport; }
            set { m_ExtentsCurrentViewport = value; }
        }

        public WExtents ExtentsSelectedWindow
        {
            get { return m_ExtentsSelectedWindow; }
            set { m_ExtentsSelectedWindow = value; }
        }

        public ESelectionType SelectionType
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
                // Returns fixed English words, not a resource string as the other descriptions do.
                if (exportTypeEditable) return "Editable";
                else return "Visual";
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
                // XData is shown as disabled unless both flags hold, so a visual export shows the
                // disabled text even when CreateXData is true; the flag itself is not changed.
                if (!createXData || !ExportMethodEditable)
                    return Resources.AcMapToAcadCreateXDataDisabled;
                else
                    return Resources.AcMapToAcadCreateXDataEnabled;
            }
        }

        public FileInfo SaveFilePath
        {
            get { return saveFilePath; }
            set
            {
                saveFilePath = value;

                // The extension comes from the SaveFormat in effect at assignment, so
                // DwgFilterIndex or SaveFormat must be set first: with index 2 (DXF 2018) a path
                // ending in plan is stored as plan.dxf, while with the default index 1 it becomes
                // plan.dwg. A path that already has any extension, even a wrong one, is kept as it
                // is and is only caught later by VerifySaveFilePath; null and nameless paths are
                // stored as given.
                if (saveFilePath != null && !string.IsNullOrEmpty(saveFilePath.Name))
                {
                    if (string.IsNullOrEmpty(saveFilePath.Extension))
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
                // When the export is not editable, the description is always the DWG 2018 text,
                // whatever DwgFilterIndex holds, although the SaveFormat getter does not look at
                // this flag.
                if (exportTypeEditable)
                {
                    switch (dwgFilterIndex)
                    {
                        // Any index outside 1 to 12, including 0 or a negative value, falls
                        // through to the DWG 2018 entry.
                        default:
                        case 1: return Resources.AcMapToAcadFileBrowseFilterDwg2018;
                        case 2: return Resources.AcMapToAcadFileBrowseFilterDxf2018;
                        case 3: return Resources.AcMapToAcadFileBrowseFilterDwg2013;
                        case 4: return Resources.AcMapToAcadFileBrowseFilterDxf2013;
                        case 5: return Resources.AcMapToAcadFileBrowseFilterDwg2010;
                        case 6: return Resources.AcMapToAcadFileBrowseFilterDxf2010;
                        case 7: return Resources.AcMapToAcadFileBrowseFilterDwg2007;
                        case 8: return Resources.AcMapToAcadFileBrowseFilterDxf2007;
                        case 9: return Resources.AcMapToAcadFileBrowseFilterDwg2004;
                        case 10: return Resources.AcMapToAcadFileBrowseFilterDxf2004;
                        case 11: return Resources.AcMapToAcadFileBrowseFilterDwg2000;
                        case 12: return Resources.AcMapToAcadFileBrowseFilterDxf2000;
                    }
                }
                else
                {
                    return Resources.AcMapToAcadFileBrowseFilterDwg2018;
                }
            }
        }

        public SaveFormat SaveFormat
        {
            get
            {
                // Uses the same index order as SaveFormatDescription: index 6 gives k2010_dxf, 11
                // gives k2000_dwg, and an index out of range gives k2018_dwg.
                switch (dwgFilterIndex)
                {
                    default:
                    case 1: return SaveFormat.k2018_dwg;
                    case 2: return SaveFormat.k2018_dxf;
                    case 3: return SaveFormat.k2013_dwg;
                    case 4: return SaveFormat.k2013_dxf;
                    case 5: return SaveFormat.k2010_dwg;
                    case 6: return SaveFormat.k2010_dxf;
                    case 7: return SaveFormat.k2007_dwg;
                    case 8: return SaveFormat.k2007_dxf;
                    case 9: return SaveFormat.k2004_dwg;
                    case 10: return SaveFormat.k2004_dxf;
                    case 11: return SaveFormat.k2000_dwg;
                    case 12: return SaveFormat.k2000_dxf;
                }
            }

            set
            {
                switch (value)
                {
                    // kUnknown and every member without a case of its own, such as the template,
                    // standard and pre-2000 formats, reset the index to 1, so reading SaveFormat
                    // back then returns k2018_dwg rather than the value that was assigned.
                    default:
                    case SaveFormat.kUnknown:
                    case SaveFormat.k2018_dwg: dwgFilterIndex = 1; break;
                    case SaveFormat.k2018_dxf: dwgFilterIndex = 2; break;
                    case SaveFormat.k2013_dwg: dwgFilterIndex = 3; break;
                    case SaveFormat.k2013_dxf: dwgFilterIndex = 4; break;
                    case SaveFormat.k2010_dwg: dwgFilterIndex = 5; break;
                    case SaveFormat.k2010_dxf: dwgFilterIndex = 6; break;
                    case SaveFormat.k2007_dwg: dwgFilterIndex = 7; break;
                    case SaveFormat.k2007_dxf: dwgFilterIndex = 8; break;
                    case SaveFormat.k2004_dwg: dwgFilterIndex = 9; break;
                    case SaveFormat.k2004_dxf: dwgFilterIndex = 10; break;
                    case SaveFormat.k2000_dwg: dwgFilterIndex = 11; break;
                    case SaveFormat.k2000_dxf: dwgFilterIndex = 12; break;
                }
            }
        }

        public string SaveFormatForSaveAs
        {
            get
            {
                // Returns only the release year with a leading underscore, shared by the DWG and
                // DXF variants of each release; index 4 (k2013_dxf) gives "_2013". The file kind
                // comes separately from SaveFormatIsDXF.
                switch (SaveFormat)
                {
                    default:
                    case SaveFormat.k2018_dwg: return "_2018";
                    case SaveFormat.k2018_dxf: return "_2018";
                    case SaveFormat.k2013_dwg:
                    case SaveFormat.k2013_dxf: return "_2013";
                    case SaveFormat.k2010_dwg:
                    case SaveFormat.k2010_dxf: return "_2010";
                    case SaveFormat.k2007_dwg:
                    case SaveFormat.k2007_dxf: return "_2007";
                    case SaveFormat.k2004_dwg:
                    case SaveFormat.k2004_dxf: return "_2004";
                    case SaveFormat.k2000_dwg:
                    case SaveFormat.k2000_dxf: return "_2000";
                }
            }
        }

        public bool SaveFormatIsDXF
        {
            get
            {
                // True exactly for the DXF members, which are the even indices 2 to 12; an index
                // out of range falls back to k2018_dwg and so reports false.
                switch (SaveFormat)
                {
                    default:
                    case SaveFormat.k2018_dwg: return false;
                    case SaveFormat.k2018_dxf: return true;
                    case SaveFormat.k2013_dwg: return false;
                    case SaveFormat.k2013_dxf: return true;
                    case SaveFormat.k2010_dwg: return false;
                    case SaveFormat.k2010_dxf: return true;
                    case SaveFormat.k2007_dwg: return false;
                    case SaveFormat.k2007_dxf: return true;
                    case SaveFormat.k2004_dwg: return false;
                    case SaveFormat.k2004_dxf: return true;
                    case SaveFormat.k2000_dwg: return false;
                    case SaveFormat.k2000_dxf: return true;
                }
            }
        }

        public FileInfo DwtFilePath
        {
            get
            {
                return dwtFilePath;
            }
            set
            {
                dwtFilePath = value;
                // Same rule as SaveFilePath, but the suffix is always ".dwt"; a null value means
                // no template and is stored unchanged.
                if (dwtFilePath != null && string.IsNullOrEmpty(dwtFilePath.Extension))
                    dwtFilePath = new FileInfo(dwtFilePath.FullName + ".dwt");
            }
        }

        /// <summary>
        /// Checks the output path in a fixed order and stops at the first fatal problem: no path,
        /// an existing file that is read-only or can't be written, a missing drive root, a missing
        /// folder, then access rights that can't be read. The two extension checks run only when
        /// all of these pass, and both of them can add errors. An existing file that is still
        /// writable also adds an overwrite warning.
        /// </summary>
        internal void VerifySaveFilePath(ref IList<string> validationErrors, ref IList<string> validationWarnings)
        {
            if (SaveFilePath == null || string.IsNullOrEmpty(SaveFilePath.Name))
            {
                validationErrors.Add("- " + Resources.AcMapToAcadNoDwgFileSelected);
                return;
            }

            if (SaveFilePath.Exists)
            {
                if (SaveFilePath.IsReadOnly)
                {
                    validationErrors.Add("- " + string.Format(Resources.AcMapToAcadSelectedDwgFileIsReadOnly, SaveFilePath.FullName));
                    return;
                }

                try
                {
                    // Opening for writing and closing at once tests write access without writing
                    // anything; OpenWrite does not truncate the file, so its content stays in
                    // place. Any failure, such as a lock held by another process, becomes an error
                    // carrying the exception message.
                    SaveFilePath.OpenWrite().Close();
                }
                catch (Exception exc)
                {
                    validationErrors.Add("- " + exc.Message);
                    return;
                }
                validationWarnings.Add(string.Format("- " + Resources.AcMapToAcadSelectedFileExistsAlreadyAndWillBeOverwritten, SaveFilePath.FullName));
            }

            // The root is checked before the folder, so a missing drive is reported by its root
            // and not as a missing folder.
            if (!SaveFilePath.Directory.Root.Exists)
            {
                validationErrors.Add(string.Format("- " + Resources.AcMapToAcadFileFolderDoesNotExist, SaveFilePath.Directory.Root));
                return;
            }
            if (!SaveFilePath.Directory.Exists)
            {
                validationErrors.Add(string.Format("- " + Resources.AcMapToAcadFileFolderDoesNotExist, SaveFilePath.DirectoryName));
                return;
            }
            // A FileNotFoundException here is expected when the target file does not exist yet,
            // a PlatformNotSupportedException where the file system keeps no access control lists.
            // Any other failure is reported as an access error.
            try
            {
                SaveFilePath.GetAccessControl();
            }
            catch (FileNotFoundException)
            {
                //just continue
            }
            catch (PlatformNotSupportedException)
            {
                //just continue
            }
            catch (Exception exc)
            {
                validationErrors.Add("- " + string.Format(Resources.AcMapToAcadFailedToAccessFile, SaveFilePath.FullName, exc.Message));
                return;
            }

            // Rejects any extension other than .dwg or .dxf, in any letter case, and quotes the
            // actual extension.
            if (!saveFilePath.Extension.Equals(".dwg", StringComparison.InvariantCultureIgnoreCase) && !saveFilePath.Extension.Equals(".dxf", StringComparison.InvariantCultureIgnoreCase))
                validationErrors.Add("- " + Resources.AcMapToAcadErrorInvalidFileExtension + "  [" + saveFilePath.Extension + "]");

            // The extension must also match the chosen format: plan.dxf with index 1 expects
            // ".dwg" and adds the generic message plus the line "[.dxf]-->[.dwg]". A file named
            // plan.txt fails both checks and adds three lines.
            var desiredExtension = GetFileExtension(SaveFormat);
            if (!desiredExtension.Equals(SaveFilePath.Extension, StringComparison.InvariantCultureIgnoreCase))
            {
                validationErrors.Add("- " + Resources.AcMapToAcadErrorInvalidFileExtension);
                validationErrors.Add("     [" + saveFilePath.Extension + "]-->[" + desiredExtension + "]");
            }
        }

        /// <summary>
        /// A null template path is allowed and adds nothing. Otherwise at most one problem is
        /// reported, and a wrong extension takes precedence, so the file's existence is checked
        /// only for .dwt paths.
        /// </summary>
        internal void VerifyDwtFilePath(ref IList<string> validationErrors)
        {
            if (DwtFilePath != null)
            {
                if (!DwtFilePath.Extension.Equals(".dwt", StringComparison.InvariantCultureIgnoreCase))
                {
                    validationErrors.Add("- " + Resources.AcMapToAcadFileBrowseFilterDWT);
                    validationErrors.Add(Resources.AcMapToAcadErrorInvalidFileExtension + "[" + DwtFilePath.Extension + "]");
                }
                else if (!DwtFilePath.Exists)
                {
                    validationErrors.Add(string.Format(Resources.AcMapToAcadDwtFileDoesNotExist, DwtFilePath.FullName));
                }
            }
        }

        /// <summary>
        /// Only the six DXF members that DwgFilterIndex can yield map to ".dxf"; every other value,
        /// including kUnknown and the template members, gets ".dwg".
        /// </summary>
        internal static string GetFileExtension(SaveFormat saveFormat)
        {
            switch (saveFormat)
            {
                case SaveFormat.k2018_dxf:
                case SaveFormat.k2013_dxf:
                case SaveFormat.k2010_dxf:
                case SaveFormat.k2007_dxf:
                case SaveFormat.k2004_dxf:
                case SaveFormat.k2000_dxf:
                    return ".dxf";
            }

            return ".dwg";
        }

        public enum ESelectionType
        {
            UseCurrentSelection,
            UseCurrentViewPort,
            UseSelectedWindow
        };

        private bool exportTypeEditable;
        private FileInfo saveFilePath;
        /// <summary>
        /// The output format is stored only here: values 1 to 12 run from the newest release to the
        /// oldest, odd numbers are DWG and even numbers DXF, and SaveFormat, SaveFormatDescription,
        /// SaveFormatForSaveAs and SaveFormatIsDXF all derive from it.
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
        private ESelectionType m_SelectionType;
        private bool m_DrawExtents;
        private string m_LayerNameDrawExtents;
    }
}

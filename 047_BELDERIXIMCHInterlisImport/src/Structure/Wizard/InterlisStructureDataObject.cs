using System;
using Autodesk.Map.IM.Forms;
using Autodesk.Map.IM.Forms.WpfControls.Wizard;
using BELDERIX.IM.CH.InterlisImport.Mapper;

namespace BELDERIX.IM.CH.InterlisImport.Structure.Wizard
{
    /// <summary>
    /// What the pages of the structure wizard share: the chosen .ili file and the model read from it,
    /// the .tbm mapping, and how the run ends. Each change of a property is announced.
    /// </summary>
    public class InterlisStructureDataObject : WizardDataObject
    {
        private ILI.Transfer interlisStructure;
        private Mapping mapping;
        private bool useExistingMappingFile;
        private bool? importFinished;
        private string interlisFileFullName;
        private string interlisFileContent;
        private string mappingFileFullName;

        public InterlisStructureDataObject(Document document)
            : base(document)
        {
            ConfirmClose = true;
        }

        /// <summary>The model read from the .ili file.</summary>
        public ILI.Transfer InterlisStructure
        {
            get { return interlisStructure; }
            set { interlisStructure = value; OnPropertyChanged("InterlisStructure"); }
        }

        public Mapping Mapping
        {
            get { return mapping; }
            set { mapping = value; OnPropertyChanged("Mapping"); }
        }

        /// <summary>True: the mapping is read from an existing .tbm file rather than made anew.</summary>
        public bool UseExistingMappingFile
        {
            get { return useExistingMappingFile; }
            set { useExistingMappingFile = value; OnPropertyChanged("UseExistingMappingFile"); }
        }

        /// <summary>Null while the import has not run; then whether it succeeded.</summary>
        public bool? ImportFinished
        {
            get { return importFinished; }
            set { importFinished = value; OnPropertyChanged("ImportFinished"); }
        }

        /// <summary>Whether closing the wizard asks first.</summary>
        public bool ConfirmClose { get; set; }

        /// <summary>Closes the wizard's window (set by the plug-in that opens it).</summary>
        public Action CloseWizard { get; set; }

        /// <summary>The angle unit of the document has been checked once.</summary>
        public bool AngleUnitChecked { get; set; }

        public string InterlisFileFullName
        {
            get { return interlisFileFullName; }
            set { interlisFileFullName = value; OnPropertyChanged("InterlisFileFullName"); OnPropertyChanged("InterlisFileName"); }
        }

        public string InterlisFileName
        {
            get { return interlisFileFullName == null ? null : System.IO.Path.GetFileName(interlisFileFullName); }
        }

        /// <summary>The text of the .ili file, as it is stored in the document.</summary>
        public string InterlisFileContent
        {
            get { return interlisFileContent; }
            set { interlisFileContent = value; OnPropertyChanged("InterlisFileContent"); }
        }

        public string MappingFileFullName
        {
            get { return mappingFileFullName; }
            set { mappingFileFullName = value; OnPropertyChanged("MappingFileFullName"); OnPropertyChanged("MappingFileName"); }
        }

        public string MappingFileName
        {
            get { return mappingFileFullName == null ? null : System.IO.Path.GetFileName(mappingFileFullName); }
        }
    }
}
